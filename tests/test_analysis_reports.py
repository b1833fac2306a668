"""GL cost-centre and analysis-wise reports: each criteria screen, opened by its menu code, prints
the rows it computes from the vouchers the module puts in place, as the report viewer shows them."""
import re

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
