"""GL reports: each criteria screen, opened by its menu code, prints the rows it computes from the
vouchers the module puts in place, as the report viewer shows them."""
import os
import re
import subprocess

import pytest

from ledger import BANK, CASH, EXPENSE, SALES, click, grid_rows, put_vouchers, report, signed_in, sql
from test_cheques import alert, cheque_setup, new_cheque, new_receipt, receipt_setup  # noqa: F401


@pytest.fixture(scope="module")
def admin():
    put_vouchers()
    return signed_in()


# 62. Chart of accounts

def test_chart_of_accounts_prints_the_accounts_of_a_range(admin):
    page = admin.get("GL/MainReports/ChartOfAccount.aspx?MnuCode=010605")
    page = admin.post(page, {page.name_of("RBAccountCode"): "1"}, target=page.name_of("RBAccountCode"))
    page = click(admin, page, "btnPdf", **{"ChartOfAccountCheckListFrom$TextBox1": "11-01-001-0001",
                                          "ChartOfAccountCheckListTo$TextBox1": "41-01-001-0001"})
    text = report(admin, page)
    assert "RptChartOfAccount" in text and "dtChartofAccount" in text
    assert "Cash in Hand" in text and "Bank Current Account" in text and "Sales Revenue" in text
    assert "Office Expense" not in text and "Current Assets" not in text


def test_chart_of_accounts_prints_the_detail_accounts_of_a_nature(admin):
    page = admin.get("GL/MainReports/ChartOfAccount.aspx?MnuCode=010605")
    page = click(admin, page, "btnPdf", Rb1NatureOfAccount="4", RbType="2")
    text = report(admin, page)
    assert "Office Expense" in text and "Expenses" not in text.replace("Office Expense", "") and "Cash in Hand" not in text
    assert "Type = Detail" in text and "Nature Of account = Expense" in text


def test_chart_of_accounts_refuses_a_reversed_range(admin):
    page = admin.get("GL/MainReports/ChartOfAccount.aspx?MnuCode=010605")
    page = admin.post(page, {page.name_of("RBAccountCode"): "1"}, target=page.name_of("RBAccountCode"))
    page = click(admin, page, "btnPdf", **{"ChartOfAccountCheckListFrom$TextBox1": "51-01-001-0001",
                                          "ChartOfAccountCheckListTo$TextBox1": "11-01-001-0001"})
    assert "You have inserted wrong range of chart of account" in page.text and "showAlert(" not in page.text


# 58. Trial balance

def trial_balance_page(admin, period_range=False):
    """The trial balance screen with the account range (and the period range) chosen."""
    page = admin.get("GL/TrialBalance_Args.aspx?MnuCode=010601")
    page = admin.post(page, {page.name_of("RBAccountCode"): "1"}, target=page.name_of("RBAccountCode"))
    if period_range:
        page = admin.post(page, {page.name_of("RBPeriod"): "1"}, target=page.name_of("RBPeriod"))
    return page


def trial_balance_rows(admin, page, **values):
    """Prints the trial balance of the detail accounts 11-01-001-0001 to 51-01-001-0001 and returns
    the report's rows of those accounts: code -> [opening, debit, credit, closing]."""
    values = dict({"ChartOfAccountCheckListFrom$TextBox1": "11-01-001-0001", "ChartOfAccountCheckListTo$TextBox1": "51-01-001-0001",
                   "DetailandGroup": "2", "ddl_Currency11$0": "on"}, **values)
    text = report(admin, click(admin, page, "btnPdf", **values))
    assert "RptTrialBalance" in text
    return dict((m[0], [float(v) for v in m[1:]]) for m in
                re.findall(r"(\d{11})\s+\S+\s+[A-Za-z ]+?\s+4\s+2\s+\d\s+(-?[\d.]+)\s+(-?[\d.]+)\s+(-?[\d.]+)\s+(-?[\d.]+)", text))


def test_trial_balance_prints_debits_and_credits_that_balance(admin):
    rows = trial_balance_rows(admin, trial_balance_page(admin))
    assert rows == {CASH: [0, 1000, 800, 200], BANK: [0, 500, 200, 300], SALES: [0, 0, 1000, -1000], EXPENSE: [0, 500, 0, 500]}
    assert sum(r[1] for r in rows.values()) == sum(r[2] for r in rows.values()) == 2000
    # The screen's defaults (all accounts, year-end vouchers left out) print the cash account alike.
    text = report(admin, click(admin, admin.get("GL/TrialBalance_Args.aspx?MnuCode=010601"), "btnPdf", **{"ddl_Currency11$0": "on"}))
    assert re.search(CASH + r"\s+11-01-001-0001\s+Cash in Hand\s+4\s+2\s+1\s+0\.0000\s+1000\.0000\s+800\.0000\s+200\.0000\s", text)


def test_trial_balance_of_a_period_brings_earlier_periods_forward_and_takes_posted_vouchers_only(admin):
    rows = trial_balance_rows(admin, trial_balance_page(admin, True), ddl_PerFrom="2", ddl_PerTo="2", ddPost="1")
    assert rows == {CASH: [1000, 0, 500, 500], BANK: [0, 500, 0, 500], SALES: [-1000, 0, 0, -1000]}


def test_trial_balance_refuses_a_reversed_period_range(admin):
    page = click(admin, trial_balance_page(admin, True), "btnPdf", ddl_PerFrom="3", ddl_PerTo="2", **{"ddl_Currency11$0": "on"})
    assert "Invalid range of periods" in page.text and "showAlert(" not in page.text


# 59. General ledger

def ledger_page(admin):
    page = admin.get("GL/Ledger_Args.aspx?MnuCode=010602")
    return admin.post(page, {page.name_of("rdbSorSel"): "1"}, target=page.name_of("rdbSorSel"))


LEDGER_VALUES = {"ChartOfAccountCheckListFrom$TextBox1": "11-01-001-0001", "ChartOfAccountCheckListTo$TextBox1": "11-01-001-0001",
                 "ddl_Currency1$0": "on", "ddl_PerFrom": "2", "ddl_PerTo": "2"}


def test_ledger_prints_the_balance_brought_forward_and_the_lines_of_the_periods(admin):
    text = report(admin, click(admin, ledger_page(admin), "btnPdf", **LEDGER_VALUES))
    assert "VIEW_RPT_LEDGER" in text
    assert re.search(r"11010010001\s+11-01-001-0001\s+Cash in Hand\s+Opening Balance\s+700\.0000\s+0(\.0000)?\s+700\.0000", text), text
    assert re.search(r"RJ\s+3\s+Cash to bank\s+01001\s+0\.0000\s+500\.0000\s+200\.0000", text)
    assert "Bank charges" not in text and "Cash sale" not in text


def test_ledger_exports_as_text(admin):
    export = click(admin, ledger_page(admin), "btnTxt", **LEDGER_VALUES)
    assert "Cash to bank" in export.text and "Opening Balance" in export.text and "<html" not in export.text[:200].lower()


def test_ledger_of_verified_lines_with_debit_or_credit_limits_keeps_to_the_verified_lines(admin):
    values = dict(LEDGER_VALUES, radVer="1", chkDbt="on", dbtdrpdwn=">=", RadTxtDbt="500", drpdwnAndOr="1", chkCrdt="on", crdtdrpdwn=">=", RadTxtCrdt="100",
                  **{"ChartOfAccountCheckListFrom$TextBox1": "11-01-001-0002", "ChartOfAccountCheckListTo$TextBox1": "11-01-001-0002"})
    text = report(admin, click(admin, ledger_page(admin), "btnPdf", **values))
    assert "Cash to bank" in text and "Bank charges" not in text


def test_ledger_refuses_a_reversed_account_range(admin):
    values = dict(LEDGER_VALUES, **{"ChartOfAccountCheckListFrom$TextBox1": "51-01-001-0001"})
    page = click(admin, ledger_page(admin), "btnPdf", **values)
    assert "You have inserted wrong range of chart of account" in page.text and "showAlert(" not in page.text


# 60. Cash/bank book

def test_cash_book_prints_each_line_of_the_accounts_with_its_running_balance(admin):
    page = admin.get("GL/CashBook.aspx?MnuCode=010603")
    page = click(admin, page, "PrintButton", **{"FromCOACode$TextBox1": "11-01-001-0001", "ToCOde$TextBox1": "11-01-001-0002",
                                               "FromDate$dateInput": "2026-08-01", "ToDate$dateInput": "2026-08-31"})
    text = report(admin, page)
    assert "RptCashBook" in text and "CashBook" in text
    rows = re.findall(r"(\d{11})\s+(?:Cash in Hand|Bank Current Account)\s+(?:2026-08-\d\d\s+RJ\s+\d+\s+)?"
                      r"(Opening Balance|Cash to bank|Bank charges)\s+(-?[\d.]+)\s+(-?[\d.]+)\s+(-?[\d.]+)", text)
    assert [(a, d) + tuple(float(v) for v in r) for a, d, *r in rows] == [
        (CASH, "Opening Balance", 0, 0, 700), (CASH, "Cash to bank", 0, 500, 200),
        (BANK, "Opening Balance", 0, 0, 0), (BANK, "Cash to bank", 500, 0, 500), (BANK, "Bank charges", 0, 200, 300)]


# 61. Cash/bank position

def cash_position(admin, **values):
    page = admin.get("GL/RptCashPosition.aspx?MnuCode=010604")
    values = dict({"FromCOACode$TextBox1": "11-01-001-0001", "ToCOde$TextBox1": "11-01-001-0002",
                   "FromDate$dateInput": "2026-08-01", "ToDate$dateInput": "2026-08-31"}, **values)
    return click(admin, page, "PrintButton", **values)


def test_cash_position_prints_each_account_and_cost_centre_from_opening_to_closing(admin):
    text = report(admin, cash_position(admin))
    assert "RptCashPosition" in text and "CashPosition" in text
    rows = re.findall(r"(\d{11})\s+[A-Za-z ]+?\s+(\d{5})\s+[A-Za-z ]+?\s+(-?[\d.]+)\s+(-?[\d.]+)\s+(-?[\d.]+)\s+(-?[\d.]+)", text)
    assert [(a, c) + tuple(float(v) for v in r) for a, c, *r in rows] == [
        (CASH, "01001", 1000, 0, 500, 500), (CASH, "01002", -300, 0, 0, -300), (BANK, "01001", 0, 500, 200, 300)]


def test_cash_position_masks_cost_centres_with_their_own_levels(admin):
    text = report(admin, cash_position(admin))
    assert re.findall(r"(\d\d-\d\d-\d{3}-\d{4})\s+(\d[\d-]*)\s", text) == [
        ("11-01-001-0001", "01-001"), ("11-01-001-0001", "01-002"), ("11-01-001-0002", "01-001")]


def test_cash_position_asks_for_the_accounts(admin):
    page = cash_position(admin, **{"ToCOde$TextBox1": ""})
    assert "Please select Acount Code!" in page.text and "showAlert(" not in page.text


# 74. List of cheques

def test_list_of_cheques_prints_the_cheques_of_a_bank_range(admin, cheque_setup):
    for payee, amount, number in (("Office Rent", "700", "6001"), ("Office Rent", "1000", "6002")):
        page = new_cheque(admin, payee, amount, number)
        page = admin.post(page, button=page.name_of("Top_Save"))
        assert "created" in alert(page), re.findall(r'_lblMessage"[^>]*>([^<]*)<', page.text)
    page = admin.get("GL/ListOfCheques.aspx?MnuCode=010625")
    page = click(admin, page, "btnPdf", CBPayee="on", **{"ChartOfAccountCheckListFrom$TextBox1": "02-00", "ChartOfAccountCheckListTo$TextBox1": "02-00",
                                                       "fromDate$dateInput": "2026-01-01", "ToDate$dateInput": "2026-12-31"})
    text = report(admin, page)
    assert "ListOfCheques" in text and "RptCheq" in text
    assert re.findall(r"0200\s+CP\s+\d+\s+(\d+)\s+\S+\s+0500\s+Office Rent\s+Office Rent\s+([\d.]+)\s+0\.0000\s+02-00", text) == [
        ("6001", "700.0000"), ("6002", "1000.0000")]


# 77. Unused voucher numbers

def unused_vouchers(admin, **values):
    """The list of unused vouchers with the RJ type chosen (its row clicked)."""
    page = admin.get("GL/ListOfUnusedVouchers.aspx?MnuCode=010628")
    types = [r[0] for r in grid_rows(page, "VchrTypeGrid")]
    grid = page.name_of("VchrTypeGrid")
    index = types.index("RJ")
    page = admin.post(page, {grid: str(index), "__EVENTARGUMENT": "RowClick:%d" % index}, target=grid)
    return page


def test_unused_vouchers_lists_the_numbers_of_a_range_not_used_in_the_period(admin):
    page = unused_vouchers(admin)
    fields = dict((name, value) for name, _, value, _ in page.fields)
    assert (fields[page.name_of("txtFrom")], fields[page.name_of("txtTo")]) == ("1", "2")
    text = report(admin, click(admin, page, "btnPdf", txtTo="5"))
    assert "ListOfUnusedVchrs" in text and "RptListofunusedVouchers" in text
    assert re.findall(r"VM_NUM\s+((?:\d+\s+)+)row\(s\)", text)[0].split() == ["3", "4", "5", "3"]


def test_unused_vouchers_asks_for_the_range(admin):
    page = click(admin, unused_vouchers(admin), "btnPdf", txtFrom="")
    assert "Invalid Voucher range has been specified" in page.text and "showAlert(" not in page.text


# 79. Period-end status

def test_period_end_status_prints_each_period_of_the_year_and_its_status(admin):
    page = admin.get("GL/PeriodEndStatus.aspx?MnuCode=010630")
    text = report(admin, click(admin, page, "Previewbtn"))
    assert "PeriodEndRpt" in text and "PeriodStatus" in text and "2026-27" in text
    assert re.search(r"2026\s+1\s+JULY\s+\S+\s+\S+\s+0\s+Open", text) and len(re.findall(r"\s(Open|Temporarily Closed|Permanently Closed)\s", text)) == 12


def test_period_end_status_asks_for_the_year(admin):
    page = admin.get("GL/PeriodEndStatus.aspx?MnuCode=010630")
    page = admin.post(page, {page.name_of("RBCC"): "1"}, target=page.name_of("RBCC"))
    page = click(admin, page, "Previewbtn")
    assert "Enter Year!" in page.text and "showAlert(" not in page.text


# 73. Bank deposits

def bank_deposits(admin, **values):
    page = admin.get("GL/BankDeposits.aspx?MnuCode=010624")
    values = dict({"ChartOfAccountCheckListFrom$TextBox1": "02-10", "ChartOfAccountCheckListTo$TextBox1": "02-10",
                   "RDDateFrom$dateInput": "2026-07-01", "RDDateTo$dateInput": "2027-06-30"}, **values)
    return click(admin, page, "btnPdf", **values)


def test_bank_deposits_prints_the_receipts_into_a_bank_range(admin, receipt_setup):
    for amount, number in (("400", "R-11"), ("250", "R-12")):
        page = new_receipt(admin, "Sales Customer", amount, number)
        page = admin.post(page, button=page.name_of("Top_Save"))
        assert "created" in alert(page), re.findall(r'_lblMessage"[^>]*>([^<]*)<', page.text)
    text = report(admin, bank_deposits(admin))
    assert "RptBankDeposits" in text and "From Date 01/07/2026  To 30/06/2027" in text
    assert re.findall(r"0210\s+Receipt Bank\s+\S+\s+RV\s+(\d+)\s+0001\s+([\d.]+)\s+02-10", text) == [("1", "400.0000"), ("2", "250.0000")]


def test_bank_deposits_asks_for_the_bank_range(admin):
    page = bank_deposits(admin, **{"ChartOfAccountCheckListTo$TextBox1": ""})
    assert "You have specified an invalid Account code" in page.text and "showAlert(" not in page.text


def test_bank_deposits_asks_for_both_dates(admin):
    page = bank_deposits(admin, **{"RDDateTo$dateInput": ""})
    assert "Please Enter Date" in page.text and "showAlert(" not in page.text


def test_bank_deposits_bank_list_keeps_the_type_picked_when_filtered(admin):
    page = admin.get("GL/BankDeposits.aspx?MnuCode=010624")
    grid = "ChartOfAccountCheckListFrom_RadGrid1"
    assert "Bank Current Account" in [row[1] for row in grid_rows(page, grid)]
    radio = page.name_of("ChartOfAccountCheckListFrom$coa_type")
    page = admin.post(page, {radio: "rdoGroup"}, target=radio.replace("$coa_type", "$rdoGroup"))
    box = "ChartOfAccountCheckListFrom$RadGrid1$ctl00$Filter$"
    page = admin.post(page, {page.name_of(box + "FilterTextBox_CA_TITLE"): "Bank"}, button=page.name_of(box + "Filter_CA_TITLE"))
    assert [row[1] for row in grid_rows(page, grid) if row[4] != "1"] == []


# 72. Knock-off tracking

@pytest.fixture()
def knock_offs():
    """The cash sale (RJ 1) settled on the cash account by the office rent (RJ 2, 300, period 1)
    and by the cash taken to the bank (RJ 3, 500, period 2)."""
    sql("DELETE FROM GL_TRACKKNOCKOFF WHERE TK_VCHRTYPE_SRC = 'RJ'")
    for no, per, amount, serial in (("2", 1, 300, 1), ("3", 2, 500, 2)):
        sql("INSERT INTO GL_TRACKKNOCKOFF (TK_CO_CODE, TK_YEAR_SRC, TK_PERIOD_SRC, TK_VCHRTYPE_SRC, TK_VCHRNO_SRC, TK_TRANSNO_SRC, TK_YEAR_TGT, "
            "TK_PERIOD_TGT, TK_VCHRTYPE_TGT, TK_VCHRNO_TGT, TK_TRANSNO_TGT, TK_SER_NO, TK_AMOUNT, TK_ACC_CODE, TK_TYPE) "
            "VALUES ('0001', '2026', %d, 'RJ', '%s', 2, '2026', 1, 'RJ', '1', 1, %d, %d, '%s', 'C')" % (per, no, serial, amount, CASH))
    yield
    sql("DELETE FROM GL_TRACKKNOCKOFF WHERE TK_VCHRTYPE_SRC = 'RJ'")


def knock_off_tracking(admin, **values):
    page = admin.get("GL/KnockOffAmountTracking.aspx?MnuCode=010623")
    values = dict({"ChartOfAccountCheckListFrom$TextBox1": "11-01-001-0001", "ChartOfAccountCheckListTo$TextBox1": "11-01-001-0001",
                   "ddl_PerFrom": "1", "ddl_PerTo": "2"}, **values)
    return click(admin, page, "btnPdf", **values)


def test_knock_off_tracking_prints_each_knock_off_beside_the_item_it_settles(admin, knock_offs):
    text = report(admin, knock_off_tracking(admin))
    assert "KnockOffAmountTracking" in text and "Voucher Type : All From JULY 2026 To AUGUST 2026" in text
    assert re.findall(r"11010010001\s+Cash in Hand\s+RJ\s+(\d)\s+(\d)\s+\S+\s+([A-Za-z ]+?)\s+([\d.]+)\s+RJ\s+1\s+1\s+\S+\s+Cash sale\s+1000\.0000", text) == [
        ("2", "1", "Office rent", "300.0000"), ("3", "2", "Cash to bank", "500.0000")]
    # Period 1 alone leaves out the knock-off of period 2.
    text = report(admin, knock_off_tracking(admin, ddl_PerTo="1"))
    assert "Office rent" in text and "Cash to bank" not in text


def test_knock_off_tracking_finds_nothing_in_a_reversed_period_range(admin, knock_offs):
    page = knock_off_tracking(admin, ddl_PerFrom="2", ddl_PerTo="1")
    assert "No record found on selected criteria." in page.text and "showAlert(" not in page.text


# 69. Party-wise activity

@pytest.fixture()
def party_vouchers(receipt_setup):
    """Two parties of the customer account 04-10: invoices of 700 (P001, July) and 400 (P002,
    August) and a receipt of 300 from P001 in August, stored as PJ vouchers."""
    sql("REPLACE INTO GL_PARTYSTP (PS_CO_CODE, PS_SITE_CODE, PS_PARTY_CODE, PS_PARTY_DESC) VALUES "
        "('0001', '0001', 'P001', 'Alpha Traders'), ('0001', '0001', 'P002', 'Beta Stores')")
    vouchers = [("1", 1, "2026-07-10", "Invoice alpha", [("0410", "P001", 700, 0), (SALES, "", 0, 700)]),
                ("2", 2, "2026-08-12", "Invoice beta", [("0410", "P002", 400, 0), (SALES, "", 0, 400)]),
                ("3", 2, "2026-08-20", "Receipt alpha", [(CASH, "", 300, 0), ("0410", "P001", 0, 300)])]
    lines = []
    for no, per, date, desc, rows in vouchers:
        lines.append("\t".join(["V", "0001", "0001", "PJ", no, "2026", str(per), date, "1", "1", desc]))
        lines += ["\t".join(["L", acc, "01001", str(dr), str(cr), "0001", "", party, desc]) for acc, party, dr, cr in rows]
    subprocess.run(["mono", os.environ["VOUCHER_SETUP"]], input="\n".join(lines) + "\n", capture_output=True, text=True, check=True)
    yield
    sql("DELETE FROM GL_VCHRDETAIL WHERE VD_VCHR_TYPE = 'PJ'; DELETE FROM GL_VCHRMASTER WHERE VM_VCHR_TYPE = 'PJ'")


def party_wise(admin, page=None, **values):
    page = page or admin.get("GL/PartywiseActivity.aspx?MnuCode=010620")
    values = dict({"SubLedgerCheckListFrom$TextBox1": "P001", "SubLedgerCheckListTo$TextBox1": "P002",
                   "RDDateFrom$dateInput": "2026-07-01", "RDDateTo$dateInput": "2026-08-31"}, **values)
    return click(admin, page, "btnPdf", **values)


def test_party_wise_activity_prints_each_party_s_lines_and_balances(admin, party_vouchers):
    text = report(admin, party_wise(admin))
    assert "RptPartywiseActivity" in text and "Sub-Ledger wise Activity- Detail" in text
    rows = r"(P00\d)\s+[A-Za-z ]+?\s+0410\s+Sales Customer\s+(?:\S+\s+PJ\s+\d\s+)?([A-Za-z ]+?)\s+([\d.]+)\s+([\d.]+)\s+([\d.]+)\s"
    assert re.findall(rows, text) == [("P001", "Invoice alpha", "700.0000", "0.0000", "700.0000"),
                                      ("P001", "Receipt alpha", "0.0000", "300.0000", "400.0000"),
                                      ("P002", "Invoice beta", "400.0000", "0.0000", "400.0000")]
    # The summary of August brings July forward as each party's opening balance.
    page = admin.get("GL/PartywiseActivity.aspx?MnuCode=010620")
    page = admin.post(page, {page.name_of("RbReport"): "0"}, target=page.name_of("RbReport"))
    text = report(admin, party_wise(admin, page, **{"RDDateFrom$dateInput": "2026-08-01"}))
    assert "RptPartywiseSummary" in text
    assert re.findall(rows, text) == [("P001", "Opening Balance", "0", "0", "700.0000"),
                                      ("P001", "Receipt alpha", "0.0000", "300.0000", "400.0000"),
                                      ("P002", "Opening Balance", "0", "0", "0"),
                                      ("P002", "Invoice beta", "400.0000", "0.0000", "400.0000")]
    # The customer account ticked as a discrete account brings the same balances forward.
    page = admin.get("GL/PartywiseActivity.aspx?MnuCode=010620")
    for name, value in (("RbReport", "0"), ("RBAccCode", "2"), ("RbStatus", "1")):
        page = admin.post(page, {page.name_of(name): value}, target=page.name_of(name))
    box = [re.search(r'name="([^"]*\$CheckBox1)"', tr).group(1) for tr in re.findall(r"<tr[^>]*>.*?</tr>", page.text, re.S)
           if "GCOA_Discrete" in tr and re.search(r">\s*0410\s*<", tr)]
    assert box
    page.fields = [(n, k, v, True if n in box else c) for n, k, v, c in page.fields]
    assert re.findall(rows, report(admin, party_wise(admin, page, **{"RDDateFrom$dateInput": "2026-08-01"}))) == re.findall(rows, text)


def test_party_wise_activity_asks_for_the_sub_ledger_range(admin):
    page = party_wise(admin, **{"SubLedgerCheckListTo$TextBox1": ""})
    assert "You have specified an invalid SubLedger code" in page.text and "showAlert(" not in page.text


# 70. Budget variance

@pytest.fixture()
def budgets():
    """Budgets of the year: 250 a period for the office expense, 600 for the cash in period 2."""
    sql("DELETE FROM GL_BUDGET WHERE BGT_SEQNO BETWEEN 9001 AND 9003")
    for seq, per, acc, amount in ((9001, 1, EXPENSE, 250), (9002, 2, EXPENSE, 250), (9003, 2, CASH, 600)):
        sql("INSERT INTO GL_BUDGET (BGT_CO_CODE, BGT_SITECODE, BGT_YEAR, BGT_PER, BGT_SEQNO, BGT_ACC_CODE, BGT_COSTCNTR_CODE, BGT_ALLOC_AMT) "
            "VALUES ('0001', '0001', '2026', %d, %d, '%s', '01001', %d)" % (per, seq, acc, amount))
    yield
    sql("DELETE FROM GL_BUDGET WHERE BGT_SEQNO BETWEEN 9001 AND 9003")


def budget_variance(admin, columns=("selectquery1", "selectquery5")):
    """Prints the budget variance of the accounts 11-01-001-0001 to 51-01-001-0001 over periods 1
    and 2 with the columns ticked."""
    page = admin.get("GL/BudgetVariance.aspx?MnuCode=010621")
    page = admin.post(page, {page.name_of("RBAccCode"): "1"}, target=page.name_of("RBAccCode"))
    page = admin.post(page, {page.name_of("RbPeriod"): "1"}, target=page.name_of("RbPeriod"))
    values = dict({"ChartOfAccountCheckListFrom$TextBox1": "11-01-001-0001", "ChartOfAccountCheckListTo$TextBox1": "51-01-001-0001",
                   "ddl_PerFrom": "1", "ddl_PerTo": "2"}, **dict((c, "on") for c in columns))
    return click(admin, page, "btnPdf", **values)


def test_budget_variance_prints_each_account_s_budget_against_its_activity(admin, budgets):
    text = report(admin, budget_variance(admin))
    assert "RptBudgetVarianceReport" in text and "DisplayColumns  true,false,false,false,true,false,false" in text
    rows = re.findall(r"(\d+)\s+[\d-]+\s+[A-Za-z ]+?\s+\d\s+\d\s+\d\s+(-?[\d.]+)\s+-?[\d.]+\s+(-?[\d.]+)\s+(-?[\d.]+)\s", text)
    assert [(a,) + tuple(float(v) for v in r) for a, *r in rows if a in (CASH, BANK, SALES, EXPENSE)] == [
        (CASH, 600, 200, 400), (BANK, 0, 300, -300), (SALES, 0, -1000, 1000), (EXPENSE, 500, 500, 0)]


def test_budget_variance_of_the_current_period_takes_its_budget_alone(admin, budgets):
    page = admin.get("GL/BudgetVariance.aspx?MnuCode=010621")
    text = report(admin, click(admin, page, "btnPdf", selectquery1="on", selectquery5="on"))
    period = int(sql("SELECT USR_CRNT_PER FROM GI_USERS WHERE USR_ID = 'admin'")[0][0])
    rows = re.findall(r"(\d+)\s+[\d-]+\s+[A-Za-z ]+?\s+\d\s+\d\s+\d\s+(-?[\d.]+)\s", text)
    assert [float(b) for a, b in rows if a == EXPENSE] == [250 if period in (1, 2) else 0]


def test_budget_variance_asks_for_two_columns(admin):
    page = budget_variance(admin, columns=("selectquery1",))
    assert "You must select atleast two checkboxes" in page.text and "showAlert(" not in page.text


# 71. Fund utilization

def fund_utilization(admin, **values):
    page = admin.get("GL/FundUtilizationrpt.aspx?MnuCode=010622")
    values = dict({"ChartOfAccountCheckListFrom$TextBox1": "11-01-001-0002", "dt_from$dateInput": "2026-08-01", "dt_To$dateInput": "2026-08-31"}, **values)
    return click(admin, page, "btnPreview", **values)


def test_fund_utilization_prints_what_came_into_an_account_and_where_it_went(admin):
    text = report(admin, fund_utilization(admin, txtFrom_title="Bank Current Account"))
    assert "FundUtilization" in text and "(From:01-Aug-2026 To 31-Aug-2026" in text
    assert re.findall(r"11-?01-?001-?0002\s+Bank Current Account\s+(\S+)\s+RJ\s+(\d)\s+[A-Za-z ]+?\s+(\d+)\s+([A-Za-z ]+?)\s+([\d.]+)\s+([\d.]+)\s+([\d.]+)\s", text) == [
        ("2026-08-10", "3", CASH, "Cash in Hand", "500.0000", "0", "500.0000"),
        ("2026-08-15", "4", EXPENSE, "Office Expense", "0", "200.0000", "300.0000")]


def test_fund_utilization_refuses_a_reversed_date_range(admin):
    page = fund_utilization(admin, **{"dt_from$dateInput": "2026-09-01"})
    assert "From date can not be less then To date." in page.text and "showAlert(" not in page.text
