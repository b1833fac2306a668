// Test program: stores the vouchers read from standard input through the voucher entry business
// layer (VoucherEntry.Create for each header, CreateVoucher for each line), as the voucher entry
// screen saves them. Tab-separated lines:
//   V company site type number year period date(yyyy-MM-dd) posted(0/1) verified(0/1) description
//   L account costcentre debit credit currency analysis1 party description [analysis2 analysis3 analysis4 analysis5]
// Each L line is a line of the voucher of the V line before it. Prints the number of rows stored.
using System;
using System.Globalization;
using GLSetup;
using iSherp_Core;
using iSherp_Core.Schema_Classes;

namespace alroRex.Tests
{
    public static class VoucherSetup
    {
        public static void Main(string[] args)
        {
            VoucherEntry bl = new VoucherEntry();
            GL_VCHRMASTER master = null;
            int stored = 0;
            int lineNo = 0;
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                string[] f = line.Split('\t');
                if (f[0] == "V")
                {
                    lineNo = 0;
                    master = new GL_VCHRMASTER
                    {
                        VM_CO_CODE = f[1], VM_SITE_CODE = f[2], VM_VCHR_TYPE = f[3], VM_NO = f[4], VM_YEAR = f[5],
                        VM_PER = decimal.Parse(f[6]), VM_DT = DateTime.ParseExact(f[7], "yyyy-MM-dd", CultureInfo.InvariantCulture),
                        VM_PST_TAG = f[8], VM_VERIFIED = f[9], VM_DESC = f[10], VM_DELETED = "0", VM_CREATEDBY = "admin", VM_CREATEDWHEN = DateTime.Now
                    };
                    IEnvelope env = new Envelope();
                    env.SetMaster(master);
                    stored += bl.Create(env);
                }
                else if (f[0] == "L")
                {
                    GL_VCHRDETAIL detail = new GL_VCHRDETAIL
                    {
                        VD_CO_CODE = master.VM_CO_CODE, VD_SITE_CODE = master.VM_SITE_CODE, VD_VCHR_TYPE = master.VM_VCHR_TYPE, VD_VCHR_NO = master.VM_NO,
                        VD_YEAR = master.VM_YEAR, VD_VCHR_PER = master.VM_PER, VD_DT = master.VM_DT, VD_TRANS_NO = ++lineNo,
                        VD_ACC_CODE = f[1], VD_COSTCNTR_CODE = f[2], VD_DR_AMT = decimal.Parse(f[3], CultureInfo.InvariantCulture),
                        VD_CR_AMT = decimal.Parse(f[4], CultureInfo.InvariantCulture), VD_CURR_CODE = f[5], VD_EXCH_RATE = 1,
                        VD_DR_REPCURR1 = decimal.Parse(f[3], CultureInfo.InvariantCulture), VD_CR_REPCURR1 = decimal.Parse(f[4], CultureInfo.InvariantCulture),
                        VD_ANALYSIS1 = f[6].Length > 0 ? f[6] : null, VD_ANALYSIS2 = Optional(f, 9), VD_ANALYSIS3 = Optional(f, 10),
                        VD_ANALYSIS4 = Optional(f, 11), VD_ANALYSIS5 = Optional(f, 12), VD_PARTY_CODE = f[7].Length > 0 ? f[7] : null, VD_DESC = f[8],
                        VD_PST_TAG = master.VM_PST_TAG, VD_VERIFIED = master.VM_VERIFIED, VD_CREATEDBY = "admin", VD_CREATEDWHEN = DateTime.Now
                    };
                    IEnvelope env = new Envelope();
                    env.SetMaster(detail);
                    stored += bl.CreateVoucher(env);
                }
            }
            Console.WriteLine(stored);
        }

        private static string Optional(string[] f, int i)
        {
            return f.Length > i && f[i].Length > 0 ? f[i] : null;
        }
    }
}
