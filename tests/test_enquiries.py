"""GL enquiries: account summary, balance summary and transaction enquiry over the vouchers the
module puts in place, each through its menu screen."""
import pytest

from ledger import CASH, click, grid_rows, put_vouchers, report, signed_in


@pytest.fixture(scope="module")
def admin():
    put_vouchers()
    return signed_in()


# 55. Account summary

def test_account_summary_shows_each_period_of_an_account_and_prints_it(admin):
    page = admin.get("GL/IAccountSummary.aspx?MnuCode=010501")
    page = admin.post(page, {page.name_of("COACode$TextBox1"): "11-01-001-0001"}, button=page.name_of("Search"))
    rows = grid_rows(page, "AccGrid")
    assert rows[0] == ["1", "JULY", "1,000.00", "300.00", "700.00"]
    assert rows[1] == ["2", "AUGUST", "0.00", "500.00", "200.00"]
    page = admin.post(page, {}, button=page.name_of("PrintButton"))
    text = report(admin, page)
    assert "RptAccountSummary" in text and "AccountData" in text and "11-01-001-0001" in text
    assert "1  JULY  1000.0000  300.0000  700.0000" in text and "2  AUGUST  0.0000  500.0000  200.0000" in text


def test_account_summary_of_posted_vouchers_only_and_the_next_account(admin):
    page = admin.get("GL/IAccountSummary.aspx?MnuCode=010501")
    page = admin.post(page, {page.name_of("COACode$TextBox1"): "11-01-001-0001", page.name_of("RBPost"): "1"},
                      button=page.name_of("Search"))
    rows = grid_rows(page, "AccGrid")
    assert rows[0][2:] == ["1,000.00", "0.00", "1,000.00"] and rows[1][2:] == ["0.00", "500.00", "500.00"]
    page = admin.post(page, {page.name_of("RBPost"): "2"}, button=page.name_of("Next"))
    assert 'value="Bank Current Account"' in page.text
    assert grid_rows(page, "AccGrid")[1][2:] == ["500.00", "200.00", "300.00"]


def test_account_summary_stays_on_the_first_account_at_previous(admin):
    page = admin.get("GL/IAccountSummary.aspx?MnuCode=010501")
    first = page.form_values()[page.name_of("COACode$TextBox1")]
    page = admin.post(page, {}, button=page.name_of("PreviousButton"))
    assert page.status == 200 and page.form_values()[page.name_of("COACode$TextBox1")] == first != ""


def test_account_summary_asks_for_an_account(admin):
    page = admin.get("GL/IAccountSummary.aspx?MnuCode=010501")
    page = admin.post(page, {page.name_of("COACode$TextBox1"): ""}, button=page.name_of("Search"))
    assert "Select Account Code!!" in page.text


# 56. Balance summary

def test_balance_summary_shows_the_balances_up_to_a_date(admin):
    page = admin.get("GL/IBalancesSummary.aspx?MnuCode=010502")
    page = admin.post(page, {page.name_of("Dates$dateInput"): "2026-07-31"}, button=page.name_of("FetchButton"))
    rows = {r[1]: r[2:] for r in grid_rows(page, "BalanceGrid")}
    assert rows["Cash in Hand"] == ["1,000.00", "300.00", "700.00"]
    assert rows["Office Expense"] == ["300.00", "0.00", "300.00"]
    assert "Bank Current Account" not in rows
    page = admin.post(page, {page.name_of("Dates$dateInput"): "2026-08-31", page.name_of("Post"): "1"}, button=page.name_of("FetchButton"))
    rows = {r[1]: r[2:] for r in grid_rows(page, "BalanceGrid")}
    assert rows["Cash in Hand"] == ["1,000.00", "500.00", "500.00"] and "Office Expense" not in rows


def test_balance_summary_asks_for_a_date(admin):
    page = admin.get("GL/IBalancesSummary.aspx?MnuCode=010502")
    page = admin.post(page, {}, button=page.name_of("FetchButton"))
    assert "Select Date First" in page.text


# 57. Transaction enquiry

def test_transaction_enquiry_lists_the_lines_of_a_date_range_and_exports_them(admin):
    page = admin.get("GL/ITransactionEnquiry.aspx?MnuCode=010503")
    page = admin.post(page, {page.name_of("FromDate$dateInput"): "2026-08-01", page.name_of("ToDate$dateInput"): "2026-08-31"},
                      button=page.name_of("RefreshButton"))
    rows = [r for r in grid_rows(page, "VoucherGrid") if r[0] == "RJ"]
    assert [(r[1], r[4], r[7], r[8]) for r in rows] == [
        ("3", "Bank Current Account", "500.00", "0.00"), ("3", "Cash in Hand", "0.00", "500.00"),
        ("4", "Office Expense", "200.00", "0.00"), ("4", "Bank Current Account", "0.00", "200.00")]
    page = admin.post(page, {page.name_of("Verify"): "1"}, button=page.name_of("RefreshButton"))
    assert [r[1] for r in grid_rows(page, "VoucherGrid") if r[0] == "RJ"] == ["3", "3"]
    page = admin.post(page, {}, button=page.name_of("ExportButton"))
    export = admin.post(page, {page.name_of("RBView"): "2"}, button=page.name_of("OK"))
    assert export.text.startswith("Type,Voucher,Date,Account,Title,Cost Centre,Description,Debit,Credit")
    assert "Cash to bank" in export.text and "Bank charges" not in export.text


def test_transaction_enquiry_refuses_a_reversed_date_range(admin):
    page = admin.get("GL/ITransactionEnquiry.aspx?MnuCode=010503")
    page = admin.post(page, {page.name_of("FromDate$dateInput"): "2026-08-31", page.name_of("ToDate$dateInput"): "2026-08-01"},
                      button=page.name_of("RefreshButton"))
    assert "Invalid Date Selection" in page.text
