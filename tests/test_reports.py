"""GL reports: each criteria screen, opened by its menu code, prints the rows it computes from the
vouchers the module puts in place, as the report viewer shows them."""
import pytest

from ledger import click, put_vouchers, report, signed_in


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
    page = click(admin, page, "btnPdf", Rb1NatureOfAccount="2", RbType="2")
    text = report(admin, page)
    assert "Office Expense" in text and "Expenses" not in text.replace("Office Expense", "") and "Cash in Hand" not in text
    assert "Type = Detail" in text and "Nature Of account = Liability" in text


def test_chart_of_accounts_refuses_a_reversed_range(admin):
    page = admin.get("GL/MainReports/ChartOfAccount.aspx?MnuCode=010605")
    page = admin.post(page, {page.name_of("RBAccountCode"): "1"}, target=page.name_of("RBAccountCode"))
    page = click(admin, page, "btnPdf", **{"ChartOfAccountCheckListFrom$TextBox1": "51-01-001-0001",
                                          "ChartOfAccountCheckListTo$TextBox1": "11-01-001-0001"})
    assert "You have inserted wrong range of chart of account" in page.text and "showAlert(" not in page.text
