namespace iSherp_Core.GL.ReportBusinessDataLayer
{
}
