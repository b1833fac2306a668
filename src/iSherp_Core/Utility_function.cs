namespace iSherp_Core.Utility_function
{
}
