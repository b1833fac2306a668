"""GL cost-centre and analysis-wise reports: each criteria screen, opened by its menu code, prints
the rows it computes from the vouchers the module puts in place, as the report viewer shows them."""
import os
import re
import subprocess

import pytest

from ledger import BANK, CASH, EXPENSE, SALES, click, put_vouchers, report, signed_in, sql


@pytest.fixture(scope="module")
def admin():
    put_vouchers()
    return signed_in()


# 63. Cost-centre-wise statement

def cost_centre_wise(admin, **values):
    page = admin.get("FinancialStatement.aspx?MnuCode=010606")
    page = admin.post(page, {page.name_of("RdobtnRange"): "1"}, target=page.name_of("RdobtnRange"))
    return click(admin, page, "btnPdf", **dict({"ddl_PerFrom": "1", "ddl_PerTo": "2"}, **values))


def test_cost_centre_wise_prints_each_cost_centre_and_account_of_the_periods(admin):
    text = report(admin, cost_centre_wise(admin))
    assert "CostCentreWise" in text
    rows = dict(((c, a), [float(v) for v in r]) for c, a, *r in re.findall(
        r"(0100[12])\s+[A-Za-z ]+?\s+2\s+(\d{11})\s+[A-Za-z ]+?\s+4\s+\d\s+([\d.]+)\s+([\d.]+)\s+(-?[\d.]+)", text))
    assert {k: v for k, v in rows.items() if k[1] in (CASH, BANK, SALES, EXPENSE)} == {
        ("01001", CASH): [1000, 500, 500], ("01001", SALES): [0, 1000, -1000], ("01001", BANK): [500, 200, 300],
        ("01001", EXPENSE): [200, 0, 200], ("01002", EXPENSE): [300, 0, 300], ("01002", CASH): [0, 300, -300]}


def test_cost_centre_wise_of_a_date_range_takes_the_lines_of_those_dates_alone(admin):
    page = admin.get("FinancialStatement.aspx?MnuCode=010606")
    text = report(admin, click(admin, page, "btnPdf", **{"fromDate$dateInput": "2026-08-01", "toDate$dateInput": "2026-08-31"}))
    rows = dict(((c, a), [float(v) for v in r]) for c, a, *r in re.findall(
        r"(0100[12])\s+[A-Za-z ]+?\s+2\s+(\d{11})\s+[A-Za-z ]+?\s+4\s+\d\s+([\d.]+)\s+([\d.]+)\s+(-?[\d.]+)", text))
    assert {k: v for k, v in rows.items() if k[1] in (CASH, BANK, SALES, EXPENSE)} == {
        ("01001", CASH): [0, 500, -500], ("01001", BANK): [500, 200, 300], ("01001", EXPENSE): [200, 0, 200]}


def test_cost_centre_wise_showing_accounts_of_no_ticked_nature_prints_them_all(admin):
    page = admin.get("FinancialStatement.aspx?MnuCode=010606")
    page = admin.post(page, {page.name_of("RdobtnRange"): "1"}, target=page.name_of("RdobtnRange"))
    page = admin.post(page, {page.name_of("ChkboxShwAcnt"): "on"}, target=page.name_of("ChkboxShwAcnt"))
    text = report(admin, click(admin, page, "btnPdf", ddl_PerFrom="1", ddl_PerTo="2"))
    assert "CostCentreWise" in text and "Sales Revenue" in text and "Office Expense" in text


def test_cost_centre_wise_refuses_a_reversed_date_range(admin):
    page = admin.get("FinancialStatement.aspx?MnuCode=010606")
    page = click(admin, page, "btnPdf", **{"fromDate$dateInput": "2026-08-31", "toDate$dateInput": "2026-08-01"})
    assert "Please enter valid date range" in page.text and "showAlert(" not in page.text


# 64. Comparative cost-centre-wise

def test_comparative_cost_centre_wise_prints_each_account_of_the_cost_centres_side_by_side(admin):
    page = admin.get("GL/ComparativeCostCentreWise.aspx?MnuCode=010607")
    text = report(admin, click(admin, page, "btnPdf", ddlFrom="1", ddlTo="2", **{
        "CostOfCenterCheckListFrom$TextBox1": "01-001", "CostOfCenterCheckListTo$TextBox1": "01-002",
        "ChartOfAccountCheckListFrom$TextBox1": "11-01-001-0001", "ChartOfAccountCheckListTo$TextBox1": "51-01-001-0001"}))
    assert "CompCostCentreHistorySelection" in text and "Period : From   JULY  2026  To  AUGUST  2026" in text
    rows = re.findall(r"(0100[12])\s+[A-Za-z ]+?\s+(\d{11})\s+[A-Za-z ]+?\s+([\d.]+)\s+([\d.]+)\s+(-?[\d.]+)\s+[\d-]+", text)
    assert [(c, a) + tuple(float(v) for v in r) for c, a, *r in rows] == [
        ("01001", CASH, 1000, 500, 500), ("01001", BANK, 500, 200, 300), ("01001", SALES, 0, 1000, -1000), ("01001", EXPENSE, 200, 0, 200),
        ("01002", CASH, 0, 300, -300), ("01002", EXPENSE, 300, 0, 300)]


def discrete(browser, page, *titles):
    """The screen with its discrete account list shown and the rows of the titles ticked."""
    page = browser.post(page, {page.name_of("RBAccount"): "1"}, target=page.name_of("RBAccount"))
    rows = re.findall(r"<tr[^>]*>(?:(?!</tr>).)*</tr>", page.text, re.S)
    page.fields += [(re.search(r'name="([^"]*GCOA_Discrete[^"]*CheckBox1)"', r).group(1), "checkbox", "on", True)
                    for r in rows if "CheckBox1" in r and re.search(r">\s*(%s)\s*<" % "|".join(titles), r)]
    return page


def test_comparative_cost_centre_wise_of_discrete_accounts_keeps_to_the_cost_centres(admin):
    page = discrete(admin, admin.get("GL/ComparativeCostCentreWise.aspx?MnuCode=010607"), "Cash in Hand", "Office Expense")
    text = report(admin, click(admin, page, "btnPdf", ddlFrom="1", ddlTo="2", **{
        "CostOfCenterCheckListFrom$TextBox1": "01-002", "CostOfCenterCheckListTo$TextBox1": "01-002"}))
    rows = re.findall(r"(0100[12])\s+[A-Za-z ]+?\s+(\d{11})\s+[A-Za-z ]+?\s+([\d.]+)\s+([\d.]+)\s+(-?[\d.]+)\s+[\d-]+", text)
    assert [(c, a) + tuple(float(v) for v in r) for c, a, *r in rows] == [("01002", CASH, 0, 300, -300), ("01002", EXPENSE, 300, 0, 300)]


def test_comparative_cost_centre_wise_refuses_a_reversed_period_range(admin):
    page = admin.get("GL/ComparativeCostCentreWise.aspx?MnuCode=010607")
    page = click(admin, page, "btnPdf", ddlFrom="2", ddlTo="1")
    assert "TO period should be greater than FROM period" in page.text and "showAlert(" not in page.text


# 65. Cost-centre history

def pick(browser, page, checklist, title, column):
    """Picks a row in a check list as a user does: the list filtered on its title, then the row
    double-clicked."""
    page = browser.post(page, {page.name_of(checklist + "$RadGrid1$ctl00$Filter$FilterTextBox_" + column): title},
                        button=page.name_of(checklist + "$RadGrid1$ctl00$Filter$Filter_" + column))
    return browser.post(page, {"__EVENTTARGET": page.name_of(checklist + "$RadGrid1"), "__EVENTARGUMENT": "FireCommand:DoubleClick:0"})


def test_cost_centre_history_prints_each_period_of_the_cost_centres_and_accounts(admin):
    page = admin.get("GL/CostCentreHistory_Selection.aspx?MnuCode=010608")
    for checklist, title, column in (("CostOfCenterCheckListFrom", "Sales Department", "CC_DESC"), ("CostOfCenterCheckListTo", "Sales Department", "CC_DESC"),
                                     ("ChartOfAccountCheckListFrom", "Cash in Hand", "CA_TITLE"), ("ChartOfAccountCheckListTo", "Bank Current Account", "CA_TITLE")):
        page = pick(admin, page, checklist, title, column)
    text = report(admin, click(admin, page, "btnPdf", ddlFrom="1", ddlTo="2"))
    assert "CostCentreHistorySelection" in text
    rows = re.findall(r"(0100[12])\s+[A-Za-z ]+?\s+(\d{11})\s+[A-Za-z ]+?\s+(\d+)\s+([A-Z]+)\s+([\d.]+)\s+([\d.]+)\s+(-?[\d.]+)", text)
    assert [(c, a, p, t) + tuple(float(v) for v in r) for c, a, p, t, *r in rows] == [
        ("01001", CASH, "1", "JULY", 1000, 0, 1000), ("01001", CASH, "2", "AUGUST", 0, 500, -500), ("01001", BANK, "2", "AUGUST", 500, 200, 300)]


def test_cost_centre_history_of_discrete_accounts_keeps_to_the_cost_centres(admin):
    page = discrete(admin, admin.get("GL/CostCentreHistory_Selection.aspx?MnuCode=010608"), "Cash in Hand", "Office Expense")
    for checklist in ("CostOfCenterCheckListFrom", "CostOfCenterCheckListTo"):
        page = pick(admin, page, checklist, "Admin Department", "CC_DESC")
    text = report(admin, click(admin, page, "btnPdf", ddlFrom="1", ddlTo="2"))
    rows = re.findall(r"(0100[12])\s+[A-Za-z ]+?\s+(\d{11})\s+[A-Za-z ]+?\s+(\d+)\s+[A-Z]+\s+([\d.]+)\s+([\d.]+)\s+(-?[\d.]+)", text)
    assert [(c, a, p) + tuple(float(v) for v in r) for c, a, p, *r in rows] == [("01002", CASH, "1", 0, 300, -300), ("01002", EXPENSE, "1", 300, 0, 300)]


def test_cost_centre_history_asks_for_the_cost_centres(admin):
    page = admin.get("GL/CostCentreHistory_Selection.aspx?MnuCode=010608")
    page = click(admin, page, "btnPdf", ddlFrom="1", ddlTo="2", **{"ChartOfAccountCheckListFrom$TextBox1": "11-01-001-0001"})
    assert "Cost Centre code can not be empty" in page.text and "showAlert(" not in page.text


# 66. GL age analysis

@pytest.fixture
def open_items(admin):
    """The cash and bank accounts marked as open-item accounts, as the chart of accounts marks them."""
    sql("UPDATE GL_CHARTOFACC SET CA_OPENITEM = '1' WHERE CA_CO_CODE = '0001' AND CA_ACC_CODE IN ('%s', '%s')" % (CASH, BANK))
    yield
    sql("UPDATE GL_CHARTOFACC SET CA_OPENITEM = '0' WHERE CA_CO_CODE = '0001' AND CA_ACC_CODE IN ('%s', '%s')" % (CASH, BANK))


def test_age_analysis_prints_each_line_of_the_open_item_accounts_with_its_age(admin, open_items):
    page = admin.get("GL/AgeAnalysis_990001.aspx?MnuCode=010609")
    text = report(admin, click(admin, page, "btnPdf", **{"Date$dateInput": "2026-08-12"}))
    assert "AgeAnalysis_Args" in text and "Age Analysis Detail As At  12/08/2026" in text and "Grp2  60" in text
    rows = re.findall(r"(\d{11})\s+\d{11}\s+[A-Za-z ]+?\s+(0100[12])\s+RJ\s+(\d)\s+\S+\s+[A-Za-z ]+?\s+\d\s+(-?[\d.]+)\s+(\d+)\s", text)
    assert [(a, c, n, float(v), int(d)) for a, c, n, v, d in rows] == [
        (CASH, "01001", "1", 1000, 38), (CASH, "01002", "2", -300, 23), (CASH, "01001", "3", -500, 2), (BANK, "01001", "3", 500, 2)]


def test_age_analysis_asks_for_the_date(admin):
    page = admin.get("GL/AgeAnalysis_990001.aspx?MnuCode=010609")
    page = click(admin, page, "btnPdf", **{"Date$dateInput": ""})
    assert "Date field can not be empty" in page.text and "showAlert(" not in page.text


# 67. Analysis-wise ledgers

# number, period, date, description, lines (account, cost centre, debit, credit, analysis code of each of analyses 1-5)
ANALYSIS_VOUCHERS = [
    ("1", 1, "2026-07-10", "Project stationery", [(EXPENSE, "01001", 400, 0, "AP1"), (CASH, "01001", 0, 400, "AP1")]),
    ("2", 2, "2026-08-05", "Project travel", [(EXPENSE, "01002", 250, 0, "AP2"), (BANK, "01002", 0, 250, "AP2")]),
    ("3", 2, "2026-08-20", "Project printing", [(EXPENSE, "01001", 100, 0, "AP1"), (CASH, "01001", 0, 100, "AP1")]),
]


@pytest.fixture(scope="module")
def analysis_vouchers(admin):
    """Analysis codes AP1 and AP2 in each of the five analyses and three vouchers of type AL whose
    lines carry them, stored through the voucher entry business layer; taken away afterwards with
    their voucher type and codes."""
    for n in range(1, 6):
        sql("REPLACE INTO GL_ANALYSIS%d (AN%d_CO_CODE, AN%d_SITE_CODE, AN%d_CODE, AN%d_DESC, AN%d_ACTIVE_TAG) VALUES "
            "('0001', '0001', 'AP1', 'Project One', '1'), ('0001', '0001', 'AP2', 'Project Two', '1')" % ((n,) * 6))
    sql("INSERT IGNORE INTO GL_VCHRTYPE (VT_CO_CODE, VT_SITE_CODE, VT_CODE, VT_TITLE, VT_AUTO_NO) VALUES ('0001', '0001', 'AL', 'Analysis Journal', '1')")
    lines = []
    for no, per, date, desc, rows in ANALYSIS_VOUCHERS:
        lines.append("\t".join(["V", "0001", "0001", "AL", no, "2026", str(per), date, "1", "1", desc]))
        for acc, cc, dr, cr, code in rows:
            lines.append("\t".join(["L", acc, cc, str(dr), str(cr), "0001", code, "", desc, code, code, code, code]))
    subprocess.run(["mono", os.environ["VOUCHER_SETUP"]], input="\n".join(lines) + "\n", capture_output=True, text=True, check=True)
    yield
    sql("DELETE FROM GL_VCHRDETAIL WHERE VD_VCHR_TYPE = 'AL'; DELETE FROM GL_VCHRMASTER WHERE VM_VCHR_TYPE = 'AL'; "
        "DELETE FROM GL_VCHRTYPE WHERE VT_CODE = 'AL'")
    for n in range(1, 6):
        sql("DELETE FROM GL_ANALYSIS%d WHERE AN%d_CO_CODE = '0001' AND AN%d_CODE IN ('AP1', 'AP2')" % ((n,) * 3))


def analysis_ledger(admin, n, **values):
    """Prints the ledger of analysis n of the codes AP1 to AP2 (the range chosen), periods 1 to 2."""
    page = admin.get("GL/Analysis%d_Ledger.aspx?MnuCode=0106%02d" % (n, 9 + n))
    radio = page.name_of("Analysis_Ledger$Ana%dRadioButtonList" % n)
    page = admin.post(page, {radio: "1"}, target=radio)
    checklist = "Analysis_Ledger$Anayalist%sCheckList" % ("" if n == 1 else n)
    values = dict({checklist + "From$TextBox1": "AP1", checklist + "To$TextBox1": "AP2", "Analysis_Ledger$ddl_PerFrom": "1",
                   "Analysis_Ledger$ddl_PerTo": "2"}, **values)
    return admin.post(page, {page.name_of(k): v for k, v in values.items()}, button=page.name_of("Analysis_Ledger$btnPdf"))


def test_analysis_ledger_prints_each_code_and_account_with_the_balance_brought_forward(admin, analysis_vouchers):
    text = report(admin, analysis_ledger(admin, 1, **{"Analysis_Ledger$ddl_PerFrom": "2", "Analysis_Ledger$chkOpngBlnc": "on"}))
    assert "Analysis_Ledger" in text and "( From Analysis AP1 to AP2)" in text
    rows = re.findall(r"(AP[12])\s+Project (?:One|Two)\s+(\d{11})\s+[A-Za-z ]+?\s+(?:\S+\s+AL\s+\d\s+)?([A-Z][a-z]+ [A-Za-z]+)\s+(?:0100[12]\s+)?"
                      r"([\d.]+)\s+([\d.]+)\s+(-?[\d.]+)", text)
    assert [(c, a, d) + tuple(float(v) for v in r) for c, a, d, *r in rows] == [
        ("AP1", CASH, "Opening Balance", 0, 400, -400), ("AP1", CASH, "Project printing", 0, 100, -500),
        ("AP1", EXPENSE, "Opening Balance", 400, 0, 400), ("AP1", EXPENSE, "Project printing", 100, 0, 500),
        ("AP2", BANK, "Project travel", 0, 250, -250), ("AP2", EXPENSE, "Project travel", 250, 0, 250)]


@pytest.mark.parametrize("n", [2, 3, 4, 5])
def test_each_other_analysis_ledger_prints_the_lines_of_its_codes(admin, analysis_vouchers, n):
    text = report(admin, analysis_ledger(admin, n))
    assert "Analysis_Ledger" in text and "6 row(s)" in text
    assert re.search(r"AP1\s+Project One\s+11010010001\s+Cash in Hand\s+10/07/2026\s+AL\s+1\s+Project stationery", text)


def test_analysis_ledger_refuses_a_reversed_period_range(admin, analysis_vouchers):
    page = analysis_ledger(admin, 1, **{"Analysis_Ledger$ddl_PerFrom": "2", "Analysis_Ledger$ddl_PerTo": "1"})
    assert "Please enter valid range of periods" in page.text and "showAlert(" not in page.text


# 68. Analysis-wise reports

def analysis_wise(admin, n, pick_range=True, cost_centre=None, **values):
    """Prints the analysis-wise report of analysis n for August, with the codes AP1 to AP2 picked
    in the analysis's check lists when pick_range, and the cost centre titled cost_centre as the
    range's both ends when given."""
    page = admin.get("GL/AnalysisWiseReport_%d.aspx?MnuCode=0106%02d" % (n, 14 + n))
    if cost_centre:
        page = admin.post(page, {page.name_of("AnalysisWiseReports$rdbCstCntr"): "1"}, target=page.name_of("AnalysisWiseReports$rdbCstCntr"))
        for end in ("From", "To"):
            page = pick(admin, page, "AnalysisWiseReports$CostOfCenterCheckList" + end, cost_centre, "CC_DESC")
    if pick_range:
        radio = page.name_of("AnalysisWiseReports$Ana%dRadioButtonList" % n)
        page = admin.post(page, {radio: "1"}, target=radio)
        for end, code in (("From", "AP1"), ("To", "AP2")):
            checklist = "AnalysisWiseReports$Anayalist%sCheckList%s$grd_analy%d" % ("" if n == 1 else n, end, n)
            page = admin.post(page, {page.name_of(checklist + "$ctl00$Filter$FilterTextBox_AN%d_CODE" % n): code},
                              button=page.name_of(checklist + "$ctl00$Filter$Filter_AN%d_CODE" % n))
            page = admin.post(page, {"__EVENTTARGET": page.name_of(checklist), "__EVENTARGUMENT": "FireCommand:DoubleClick:0"})
    values = dict({"AnalysisWiseReports$dt_from$dateInput": "2026-08-01", "AnalysisWiseReports$dt_To$dateInput": "2026-08-31"}, **values)
    return admin.post(page, {page.name_of(k): v for k, v in values.items()}, button=page.name_of("AnalysisWiseReports$btnPreview"))


def test_analysis_wise_report_prints_each_code_and_account_from_opening_to_closing(admin, analysis_vouchers):
    text = report(admin, analysis_wise(admin, 1))
    assert "AnalysisWiseReport" in text and ",From Analysis AP1 To AP2)" in text and "(From Date 01-Aug-2026 To 31-Aug-2026)" in text
    rows = re.findall(r"(AP[12])\s+Project (?:One|Two)\s+(\d{11})\s+[A-Za-z ]+?\s+([\d.]+)\s+([\d.]+)\s+(-?[\d.]+)\s+(-?[\d.]+)\s", text)
    assert [(c, a) + tuple(float(v) for v in r) for c, a, *r in rows] == [
        ("AP1", CASH, 0, 100, -500, -400), ("AP1", EXPENSE, 100, 0, 500, 400), ("AP2", BANK, 0, 250, -250, 0), ("AP2", EXPENSE, 250, 0, 250, 0)]


def test_analysis_wise_report_takes_the_lines_of_the_cost_centres_picked(admin, analysis_vouchers):
    text = report(admin, analysis_wise(admin, 1, cost_centre="Admin Department"))
    rows = re.findall(r"(AP[12])\s+Project (?:One|Two)\s+(\d{11})\s+[A-Za-z ]+?\s+([\d.]+)\s+([\d.]+)\s+(-?[\d.]+)\s+(-?[\d.]+)\s", text)
    assert [(c, a) + tuple(float(v) for v in r) for c, a, *r in rows] == [("AP2", BANK, 0, 250, -250, 0), ("AP2", EXPENSE, 250, 0, 250, 0)]


@pytest.mark.parametrize("n", [2, 3, 4, 5])
def test_each_other_analysis_wise_report_prints_the_codes_of_its_analysis(admin, analysis_vouchers, n):
    text = report(admin, analysis_wise(admin, n, pick_range=False))
    assert "AnalysisWiseReport" in text and ",All Analysis)" in text
    assert re.search(r"AP2\s+Project Two\s+11010010002\s+Bank Current Account\s+0\.0000\s+250\.0000\s+-250\.0000\s+0\s", text)


def test_analysis_wise_report_asks_for_both_dates(admin, analysis_vouchers):
    page = analysis_wise(admin, 1, pick_range=False, **{"AnalysisWiseReports$dt_To$dateInput": ""})
    assert "Date field can not be empty" in page.text and "showAlert(" not in page.text


def test_analysis_wise_report_asks_for_the_codes_of_a_range(admin, analysis_vouchers):
    page = admin.get("GL/AnalysisWiseReport_1.aspx?MnuCode=010615")
    radio = page.name_of("AnalysisWiseReports$Ana1RadioButtonList")
    page = admin.post(admin.post(page, {radio: "1"}, target=radio), button=page.name_of("AnalysisWiseReports$btnPreview"))
    assert "Please Select Analysis code." in page.text and "showAlert(" not in page.text
