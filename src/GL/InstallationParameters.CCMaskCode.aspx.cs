/*
 * Builds a code-mask string on the InstallationParameters page from its form controls. The level
 * chosen in Leveldd sets how many of ten segment-length text boxes are used. Each used segment
 * becomes a run of the mask value from MaskTb, and every segment after the first is preceded by
 * the separator from SeparTb. Two independent blocks do the same build: one runs when SqlConnStr
 * is set and parses the lengths as doubles, the other runs when OrclConnStr is set and parses them
 * as 16-bit integers, and both append to the same result string. Any exception is logged and shown
 * on the page through lblMessage and imgerror, and the string built so far is returned.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.OleDb;
using System.Data.SqlClient;
using iSherp_Core;

namespace alroRex.GL
{
    public partial class InstallationParameters : System.Web.UI.Page
    {
        /// <summary>
        /// Returns the assembled mask. For example, level 3 with lengths 2, 3 and 1, mask "X" and
        /// separator "-" gives "XX-XXX-X". It returns an empty string for a level outside "1" to
        /// "10", or when neither connection string is set.
        /// </summary>
        public string CCMaskCode()
        {
            // Accumulator shared by both database blocks and returned after the catch, so every
            // append in either block extends this one string.
            string CCMaskCode = string.Empty;
            try
            {
                // Clears the displayed format text before building. This method only returns the
                // mask and does not refill CFormatTb.
                CFormatTb.Text = "";
                // The level is compared as a string against "1" through "10". Any other value,
                // including an empty selection, matches no block and adds nothing.
                string lvl = Leveldd.SelectedValue;

                // SQL Server path. If OrclConnStr is also non-null, the Oracle block below runs as
                // well and appends a second build of the mask to the same string.
                if (SqlConnStr != null)
                {

                    // Segment lengths held as doubles. All ten are parsed even when the level uses
                    // fewer, so a blank or non-numeric box beyond the chosen level still throws a
                    // FormatException. That sends control to the catch before anything is
                    // appended.
                    double A; double B; double C; double D; double E; double F; double G; double H; double I; double J;
                    A = Convert.ToDouble(s1Tb.Text);
                    B = Convert.ToDouble(s2Tb.Text);
                    C = Convert.ToDouble(s3Tb.Text);
                    D = Convert.ToDouble(s4Tb.Text);
                    E = Convert.ToDouble(s5Tb.Text);
                    F = Convert.ToDouble(s6Tb.Text);
                    G = Convert.ToDouble(s7Tb.Text);
                    H = Convert.ToDouble(s8Tb.Text);
                    I = Convert.ToDouble(s9Tb.Text);
                    J = Convert.ToDouble(s10Tb.Text);

                    // Level 1 uses only the first segment and never adds a separator.
                    if (lvl == "1")
                    {
                        if (A > 0)
                        {
                            // Because the bound is a double, a fractional length rounds up. A =
                            // 2.5 runs i = 0, 1, 2 and appends three mask values, since 2 < 2.5.
                            for (int i = 0; i < A; i++)
                            {
                                // The whole selected value is appended on each pass, so a
                                // two-character mask value doubles the length of the segment.
                                CCMaskCode += MaskTb.SelectedValue;
                            }
                        }

                    }

                    // Each higher level repeats the same steps for one more segment, in the order
                    // A, B, C and onward, so level n reads the first n lengths.
                    if (lvl == "2")
                    {
                        if (A > 0) { for (int i = 0; i < A; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                        // The separator is added only when this segment is positive, and it is
                        // added whether or not earlier segments produced anything. With A = 0 and
                        // B = 2, mask "X" and separator "-", the result is "-XX". A zero or
                        // negative segment adds neither a separator nor characters, so skipping a
                        // middle segment never leaves two separators side by side.
                        if (B > 0) { CCMaskCode += SeparTb.SelectedValue; for (int i = 0; i < B; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                    }
                    if (lvl == "3")
                    {
                        if (A > 0) { for (int i = 0; i < A; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                        if (B > 0) { CCMaskCode += SeparTb.SelectedValue; for (int i = 0; i < B; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                        if (C > 0) { CCMaskCode += SeparTb.SelectedValue; for (int i = 0; i < C; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                    }
                    // From level 4 onward the pattern is unchanged. Level 4 with lengths 1, 1, 2
                    // and 3 gives "X-X-XX-XXX".
                    if (lvl == "4")
                    {
                        if (A > 0) { for (int i = 0; i < A; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                        if (B > 0) { CCMaskCode += SeparTb.SelectedValue; for (int i = 0; i < B; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                        if (C > 0) { CCMaskCode += SeparTb.SelectedValue; for (int i = 0; i < C; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                        if (D > 0) { CCMaskCode += SeparTb.SelectedValue; for (int i = 0; i < D; i++) { CCMaskCode += MaskTb.SelectedValue; } }

                    }
                    if (lvl == "5")
                    {
                        if (A > 0) { for (int i = 0; i < A; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                        if (B > 0) { CCMaskCode += SeparTb.SelectedValue; for (int i = 0; i < B; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                        if (C > 0) { CCMaskCode += SeparTb.SelectedValue; for (int i = 0; i < C; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                        if (D > 0) { CCMaskCode += SeparTb.SelectedValue; for (int i = 0; i < D; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                        if (E > 0) { CCMaskCode += SeparTb.SelectedValue; for (int i = 0; i < E; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                    }
                    if (lvl == "6")
                    {
                        if (A > 0) { for (int i = 0; i < A; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                        if (B > 0) { CCMaskCode += SeparTb.SelectedValue; for (int i = 0; i < B; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                        if (C > 0) { CCMaskCode += SeparTb.SelectedValue; for (int i = 0; i < C; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                        if (D > 0) { CCMaskCode += SeparTb.SelectedValue; for (int i = 0; i < D; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                        if (E > 0) { CCMaskCode += SeparTb.SelectedValue; for (int i = 0; i < E; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                        if (F > 0) { CCMaskCode += SeparTb.SelectedValue; for (int i = 0; i < F; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                    }
                    // Level 7 adds G, read from s7Tb, as its seventh segment.
                    if (lvl == "7")
                    {
                        if (A > 0) { for (int i = 0; i < A; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                        if (B > 0) { CCMaskCode += SeparTb.SelectedValue; for (int i = 0; i < B; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                        if (C > 0) { CCMaskCode += SeparTb.SelectedValue; for (int i = 0; i < C; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                        if (D > 0) { CCMaskCode += SeparTb.SelectedValue; for (int i = 0; i < D; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                        if (E > 0) { CCMaskCode += SeparTb.SelectedValue; for (int i = 0; i < E; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                        if (F > 0) { CCMaskCode += SeparTb.SelectedValue; for (int i = 0; i < F; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                        if (G > 0) { CCMaskCode += SeparTb.SelectedValue; for (int i = 0; i < G; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                    }
                    if (lvl == "8")
                    {
                        if (A > 0) { for (int i = 0; i < A; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                        if (B > 0) { CCMaskCode += SeparTb.SelectedValue; for (int i = 0; i < B; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                        if (C > 0) { CCMaskCode += SeparTb.SelectedValue; for (int i = 0; i < C; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                        if (D > 0) { CCMaskCode += SeparTb.SelectedValue; for (int i = 0; i < D; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                        if (E > 0) { CCMaskCode += SeparTb.SelectedValue; for (int i = 0; i < E; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                        if (F > 0) { CCMaskCode += SeparTb.SelectedValue; for (int i = 0; i < F; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                        if (G > 0) { CCMaskCode += SeparTb.SelectedValue; for (int i = 0; i < G; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                        if (H > 0) { CCMaskCode += SeparTb.SelectedValue; for (int i = 0; i < H; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                    }
                    if (lvl == "9")
                    {
                        if (A > 0) { for (int i = 0; i < A; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                        if (B > 0) { CCMaskCode += SeparTb.SelectedValue; for (int i = 0; i < B; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                        if (C > 0) { CCMaskCode += SeparTb.SelectedValue; for (int i = 0; i < C; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                        if (D > 0) { CCMaskCode += SeparTb.SelectedValue; for (int i = 0; i < D; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                        if (E > 0) { CCMaskCode += SeparTb.SelectedValue; for (int i = 0; i < E; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                        if (F > 0) { CCMaskCode += SeparTb.SelectedValue; for (int i = 0; i < F; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                        if (G > 0) { CCMaskCode += SeparTb.SelectedValue; for (int i = 0; i < G; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                        if (H > 0) { CCMaskCode += SeparTb.SelectedValue; for (int i = 0; i < H; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                        if (I > 0) { CCMaskCode += SeparTb.SelectedValue; for (int i = 0; i < I; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                    }
                    // Level 10 is the highest level handled. With every length 1, it yields ten
                    // mask values joined by nine separators: "X-X-X-X-X-X-X-X-X-X".
                    if (lvl == "10")
                    {
                        if (A > 0) { for (int i = 0; i < A; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                        if (B > 0) { CCMaskCode += SeparTb.SelectedValue; for (int i = 0; i < B; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                        if (C > 0) { CCMaskCode += SeparTb.SelectedValue; for (int i = 0; i < C; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                        if (D > 0) { CCMaskCode += SeparTb.SelectedValue; for (int i = 0; i < D; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                        if (E > 0) { CCMaskCode += SeparTb.SelectedValue; for (int i = 0; i < E; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                        if (F > 0) { CCMaskCode += SeparTb.SelectedValue; for (int i = 0; i < F; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                        if (G > 0) { CCMaskCode += SeparTb.SelectedValue; for (int i = 0; i < G; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                        if (H > 0) { CCMaskCode += SeparTb.SelectedValue; for (int i = 0; i < H; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                        if (I > 0) { CCMaskCode += SeparTb.SelectedValue; for (int i = 0; i < I; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                        // J, parsed from s10Tb, is used only at level 10, though it is parsed at
                        // every level.
                        if (J > 0) { CCMaskCode += SeparTb.SelectedValue; for (int i = 0; i < J; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                    }

                }


                // Oracle path. It appends to whatever the SQL Server block left in CCMaskCode
                // rather than starting a fresh string.
                if (OrclConnStr != null)
                {
                    // Lengths here are ints filled from Convert.ToInt16, so each value must fit
                    // the signed 16-bit range of -32768 to 32767. Larger text throws an
                    // OverflowException.
                    int A; int B; int C; int D; int E; int F; int G; int H; int I; int J;
                    // Convert.ToInt16 rejects fractional text such as "2.5" with a
                    // FormatException, text the double parse above accepts. If that happens after
                    // the SQL Server block has run, the catch returns the mask that block built.
                    A = Convert.ToInt16(s1Tb.Text);
                    B = Convert.ToInt16(s2Tb.Text);
                    C = Convert.ToInt16(s3Tb.Text);
                    D = Convert.ToInt16(s4Tb.Text);
                    E = Convert.ToInt16(s5Tb.Text);
                    F = Convert.ToInt16(s6Tb.Text);
                    G = Convert.ToInt16(s7Tb.Text);
                    H = Convert.ToInt16(s8Tb.Text);
                    I = Convert.ToInt16(s9Tb.Text);
                    J = Convert.ToInt16(s10Tb.Text);

                    // Level matching and append order are the same as in the SQL Server block, and
                    // only the parsed type differs. Whole-number lengths therefore give identical
                    // output from either block.
                    if (lvl == "1")
                    {
                        if (A > 0)
                        {
                            // With integer bounds the loop runs exactly A times, so A = 3 appends
                            // three mask values.
                            for (int i = 0; i < A; i++)
                            {
                                CCMaskCode += MaskTb.SelectedValue;
                            }
                        }

                    }
                    if (lvl == "2")
                    {
                        if (A > 0) { for (int i = 0; i < A; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                        // Same separator rule as the SQL Server block: the separator comes before
                        // B only when B is positive.
                        if (B > 0) { CCMaskCode += SeparTb.SelectedValue; for (int i = 0; i < B; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                    }
                    if (lvl == "3")
                    {
                        if (A > 0) { for (int i = 0; i < A; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                        if (B > 0) { CCMaskCode += SeparTb.SelectedValue; for (int i = 0; i < B; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                        if (C > 0) { CCMaskCode += SeparTb.SelectedValue; for (int i = 0; i < C; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                    }
                    if (lvl == "4")
                    {
                        if (A > 0) { for (int i = 0; i < A; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                        if (B > 0) { CCMaskCode += SeparTb.SelectedValue; for (int i = 0; i < B; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                        if (C > 0) { CCMaskCode += SeparTb.SelectedValue; for (int i = 0; i < C; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                        if (D > 0) { CCMaskCode += SeparTb.SelectedValue; for (int i = 0; i < D; i++) { CCMaskCode += MaskTb.SelectedValue; } }

                    }
                    if (lvl == "5")
                    {
                        if (A > 0) { for (int i = 0; i < A; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                        if (B > 0) { CCMaskCode += SeparTb.SelectedValue; for (int i = 0; i < B; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                        if (C > 0) { CCMaskCode += SeparTb.SelectedValue; for (int i = 0; i < C; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                        if (D > 0) { CCMaskCode += SeparTb.SelectedValue; for (int i = 0; i < D; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                        if (E > 0) { CCMaskCode += SeparTb.SelectedValue; for (int i = 0; i < E; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                    }
                    if (lvl == "6")
                    {
                        if (A > 0) { for (int i = 0; i < A; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                        if (B > 0) { CCMaskCode += SeparTb.SelectedValue; for (int i = 0; i < B; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                        if (C > 0) { CCMaskCode += SeparTb.SelectedValue; for (int i = 0; i < C; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                        if (D > 0) { CCMaskCode += SeparTb.SelectedValue; for (int i = 0; i < D; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                        if (E > 0) { CCMaskCode += SeparTb.SelectedValue; for (int i = 0; i < E; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                        if (F > 0) { CCMaskCode += SeparTb.SelectedValue; for (int i = 0; i < F; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                    }
                    if (lvl == "7")
                    {
                        if (A > 0) { for (int i = 0; i < A; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                        if (B > 0) { CCMaskCode += SeparTb.SelectedValue; for (int i = 0; i < B; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                        if (C > 0) { CCMaskCode += SeparTb.SelectedValue; for (int i = 0; i < C; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                        if (D > 0) { CCMaskCode += SeparTb.SelectedValue; for (int i = 0; i < D; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                        if (E > 0) { CCMaskCode += SeparTb.SelectedValue; for (int i = 0; i < E; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                        if (F > 0) { CCMaskCode += SeparTb.SelectedValue; for (int i = 0; i < F; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                        if (G > 0) { CCMaskCode += SeparTb.SelectedValue; for (int i = 0; i < G; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                    }
                    if (lvl == "8")
                    {
                        if (A > 0) { for (int i = 0; i < A; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                        if (B > 0) { CCMaskCode += SeparTb.SelectedValue; for (int i = 0; i < B; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                        if (C > 0) { CCMaskCode += SeparTb.SelectedValue; for (int i = 0; i < C; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                        if (D > 0) { CCMaskCode += SeparTb.SelectedValue; for (int i = 0; i < D; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                        if (E > 0) { CCMaskCode += SeparTb.SelectedValue; for (int i = 0; i < E; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                        if (F > 0) { CCMaskCode += SeparTb.SelectedValue; for (int i = 0; i < F; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                        if (G > 0) { CCMaskCode += SeparTb.SelectedValue; for (int i = 0; i < G; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                        if (H > 0) { CCMaskCode += SeparTb.SelectedValue; for (int i = 0; i < H; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                    }
                    if (lvl == "9")
                    {
                        if (A > 0) { for (int i = 0; i < A; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                        if (B > 0) { CCMaskCode += SeparTb.SelectedValue; for (int i = 0; i < B; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                        if (C > 0) { CCMaskCode += SeparTb.SelectedValue; for (int i = 0; i < C; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                        if (D > 0) { CCMaskCode += SeparTb.SelectedValue; for (int i = 0; i < D; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                        if (E > 0) { CCMaskCode += SeparTb.SelectedValue; for (int i = 0; i < E; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                        if (F > 0) { CCMaskCode += SeparTb.SelectedValue; for (int i = 0; i < F; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                        if (G > 0) { CCMaskCode += SeparTb.SelectedValue; for (int i = 0; i < G; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                        if (H > 0) { CCMaskCode += SeparTb.SelectedValue; for (int i = 0; i < H; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                        if (I > 0) { CCMaskCode += SeparTb.SelectedValue; for (int i = 0; i < I; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                    }
                    // Level 10 in this block reads all ten integer lengths in the same order.
                    if (lvl == "10")
                    {
                        if (A > 0) { for (int i = 0; i < A; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                        if (B > 0) { CCMaskCode += SeparTb.SelectedValue; for (int i = 0; i < B; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                        if (C > 0) { CCMaskCode += SeparTb.SelectedValue; for (int i = 0; i < C; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                        if (D > 0) { CCMaskCode += SeparTb.SelectedValue; for (int i = 0; i < D; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                        if (E > 0) { CCMaskCode += SeparTb.SelectedValue; for (int i = 0; i < E; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                        if (F > 0) { CCMaskCode += SeparTb.SelectedValue; for (int i = 0; i < F; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                        if (G > 0) { CCMaskCode += SeparTb.SelectedValue; for (int i = 0; i < G; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                        if (H > 0) { CCMaskCode += SeparTb.SelectedValue; for (int i = 0; i < H; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                        if (I > 0) { CCMaskCode += SeparTb.SelectedValue; for (int i = 0; i < I; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                        // The last segment follows the same rule as the others: a positive J adds
                        // one separator and J mask values.
                        if (J > 0) { CCMaskCode += SeparTb.SelectedValue; for (int i = 0; i < J; i++) { CCMaskCode += MaskTb.SelectedValue; } }
                    }

                }
            }
            catch (Exception ex)
            {
                // Records the exception through ErrorLogger before the user is told.
                ErrorLogger.AddError(ex);
                // Puts the exception's message text into lblMessage as an error message.
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                // The label and the error image are both made visible so the failure shows on the
                // page.
                imgerror.Visible = true;
            }

            // Reached both on success and after a caught exception. After an error it holds
            // whatever was appended before the throw, which is empty when the exception comes
            // before any append.
            return CCMaskCode;
        }


    }
}
