"""GL processes: replacing an account or a cost centre in the vouchers, closing a period, the
year end, the re-calculation of reporting-currency amounts, the currency gain/loss voucher and
the suppliers' withholding-tax limits, each through its menu screen."""
import html
import re
import subprocess
import urllib.parse

import pytest

from helpers import Browser, sign_in
from ledger import second_currency


def sql(query):
    """The rows of a query on the program's database, each a list of strings."""
    out = subprocess.run(["mysql", "-h", "127.0.0.1", "-u", "alrorex", "-palrorex", "alrorex",
                          "-N", "-B", "-e", query], capture_output=True, text=True, check=True).stdout
    return [line.split("\t") for line in out.splitlines()]


def alerts(page):
    """The texts of the alerts the page opens."""
    return [html.unescape(a) for a in re.findall(r"alert\('([^']*)'\)", page.text)]


def message(page):
    """The text of the screen's message label."""
    m = re.search(r'id="[^"]*lblMessage"[^>]*>(.*?)</span>', page.text, re.S)
    return html.unescape(m.group(1)).strip() if m else ""


def click(browser, page, button, **values):
    """Posts the form with the given control values by clicking a button."""
    return browser.post(page, {page.name_of(k): v for k, v in values.items()}, button=page.name_of(button))


def voucher(vtype, no, period, date, lines, currency="0001"):
    """A voucher of the year 2026 as the voucher entry stores it: lines of (account, cost centre,
    debit, credit) in a currency, their reporting amounts the same."""
    sql("INSERT INTO GL_VCHRMASTER (VM_CO_CODE, VM_SITE_CODE, VM_YEAR, VM_PER, VM_VCHR_TYPE, VM_NO, VM_DT, VM_DESC, VM_PST_TAG, VM_VERIFIED, VM_DELETED, "
        "VM_CREATEDBY, VM_CREATEDWHEN) VALUES ('0001', '0001', '2026', %d, '%s', '%s', '%s', 'Process test', '0', '0', '0', 'admin', NOW())" % (period, vtype, no, date))
    for n, (acc, cc, dr, cr) in enumerate(lines, 1):
        sql("INSERT INTO GL_VCHRDETAIL (VD_CO_CODE, VD_SITE_CODE, VD_YEAR, VD_VCHR_PER, VD_VCHR_TYPE, VD_VCHR_NO, VD_TRANS_NO, VD_ACC_CODE, VD_COSTCNTR_CODE, "
            "VD_DR_AMT, VD_CR_AMT, VD_DR_REPCURR1, VD_CR_REPCURR1, VD_CURR_CODE, VD_EXCH_RATE, VD_AMT_SETOFF, VD_DT, VD_PST_TAG, VD_VERIFIED) "
            "VALUES ('0001', '0001', '2026', %d, '%s', '%s', %d, '%s', '%s', %s, %s, %s, %s, '%s', 1, 0, '%s', '0', '0')"
            % (period, vtype, no, n, acc, cc, dr, cr, dr, cr, currency, date))


def lines(where):
    """Account and cost centre of the test vouchers' lines a condition picks, by voucher and line."""
    return sql("SELECT VD_VCHR_TYPE, VD_VCHR_NO, VD_TRANS_NO, VD_ACC_CODE, VD_COSTCNTR_CODE FROM GL_VCHRDETAIL "
               "WHERE VD_VCHR_TYPE IN ('PJV', 'PCV') AND " + where + " ORDER BY VD_VCHR_TYPE, VD_VCHR_NO, VD_TRANS_NO")


@pytest.fixture(scope="module")
def admin():
    browser = Browser()
    page = sign_in(browser, "admin", "admin123")
    assert page.url.endswith("/ISHerp_GL.aspx"), page.url
    return browser


@pytest.fixture(scope="module", autouse=True)
def books():
    """Accounts 95-01..95-04 (95-04 inactive), cost centres 95-001..95-003 (95-003 inactive), the
    voucher types PJV and PCV, and their vouchers in July and August 2026."""
    sql("DELETE FROM GL_VCHRDETAIL WHERE VD_VCHR_TYPE IN ('PJV', 'PCV'); DELETE FROM GL_VCHRMASTER WHERE VM_VCHR_TYPE IN ('PJV', 'PCV')")
    sql("INSERT IGNORE INTO GL_CHARTOFACC (CA_CO_CODE, CA_SITE_CODE, CA_ACC_CODE, CA_ACC_CODE_MASK, CA_TITLE, CA_TYPE, CA_LVL, CA_NATURE, CA_ACTIVE_TAG) VALUES "
        "('0001', '0001', '95', '95', 'Process accounts', '1', 1, '1', '1'), ('0001', '0001', '9501', '95-01', 'Old office', '2', 2, '1', '1'), "
        "('0001', '0001', '9502', '95-02', 'New office', '2', 2, '1', '1'), ('0001', '0001', '9503', '95-03', 'Payables', '2', 2, '2', '1'), "
        "('0001', '0001', '9504', '95-04', 'Closed office', '2', 2, '1', '0')")
    sql("INSERT IGNORE INTO GL_COSTCNTR (CC_CO_CODE, CC_SITE_CODE, CC_COSTCNTR_CODE, CC_COSTCNTR_CODE_MASK, CC_DESC, CC_LVL, CC_TYPE, CC_ACTIVE_TAG) VALUES "
        "('0001', '0001', '95', '95', 'Process centres', 1, '1', '1'), ('0001', '0001', '95001', '95-001', 'Old branch', 2, '2', '1'), "
        "('0001', '0001', '95002', '95-002', 'New branch', 2, '2', '1'), ('0001', '0001', '95003', '95-003', 'Closed branch', 2, '2', '0')")
    sql("INSERT IGNORE INTO GL_VCHRTYPE (VT_CO_CODE, VT_CODE, VT_TITLE, VT_SHORT_NAME, VT_SYSTYPE, VT_ACTIVE, VT_SITE_CODE, VT_AUTO_NO) VALUES "
        "('0001', 'PJV', 'Process Journal', 'PJV', '1', '1', '0001', '1'), ('0001', 'PCV', 'Process Cash', 'PCV', '1', '1', '0001', '1')")
    voucher("PJV", "1", 1, "2026-07-05", [("9501", "95001", 100, 0), ("9503", "95001", 0, 100)])
    voucher("PJV", "2", 2, "2026-08-05", [("9501", "95001", 50, 0), ("9503", "95001", 0, 50)])
    voucher("PCV", "1", 1, "2026-07-06", [("9501", "95001", 70, 0), ("9503", "95001", 0, 70)])


# 52. Replace an account in vouchers

def test_replace_account_in_the_vouchers_of_a_type_then_of_all_types(admin):
    page = admin.get("Process/Replace_Activity_Accounts.aspx?MnuCode=010412")
    assert "PJV" in page.text and "All Voucher Types" in page.text
    july = {"fromDate$dateInput": "2026-07-01", "toDate$dateInput": "2026-07-31"}
    page = click(admin, page, "Ok", ddlVchType="PJV", **{"COAO_CODE$TextBox1": "95-01", "COAN_CODE$TextBox1": "95-02"}, **july)
    assert message(page) == "Record Saved Successfully"
    assert lines("VD_ACC_CODE IN ('9501', '9502')") == [
        ["PCV", "1", "1", "9501", "95001"], ["PJV", "1", "1", "9502", "95001"], ["PJV", "2", "1", "9501", "95001"]]
    page = admin.get("Process/Replace_Activity_Accounts.aspx?MnuCode=010412")
    page = click(admin, page, "Ok", ddlVchType="All Voucher Types", **{"COAO_CODE$TextBox1": "9501", "COAN_CODE$TextBox1": "9502",
                 "fromDate$dateInput": "2026-07-01", "toDate$dateInput": "2026-08-31"})
    assert message(page) == "Record Saved Successfully"
    assert lines("VD_ACC_CODE = '9501'") == []
    assert len(lines("VD_ACC_CODE = '9502'")) == 3


def test_replace_account_refuses_a_bad_new_account_and_finds_nothing_out_of_range(admin):
    page = admin.get("Process/Replace_Activity_Accounts.aspx?MnuCode=010412")
    dates = {"fromDate$dateInput": "2026-07-01", "toDate$dateInput": "2026-08-31"}
    page = click(admin, page, "Ok", **{"COAO_CODE$TextBox1": "95-03", "COAN_CODE$TextBox1": "95-04"}, **dates)
    assert message(page) == "You have specified an invalid New A/c!"
    page = click(admin, page, "Ok", **{"COAO_CODE$TextBox1": "95-03", "COAN_CODE$TextBox1": "9503"}, **dates)
    assert message(page) == "Old A/c' & 'New A/c' cannot be same.!"
    page = click(admin, page, "Ok", ddlVchType="PCV", **{"COAO_CODE$TextBox1": "95-03", "COAN_CODE$TextBox1": "95-02",
                 "fromDate$dateInput": "2026-08-01", "toDate$dateInput": "2026-08-31"})
    assert message(page) == "No Record Found on Selected Criteria"
    assert len(lines("VD_ACC_CODE = '9503'")) == 3


# 53. Replace a cost centre in vouchers

def test_replace_cost_centre_in_the_lines_of_an_account_range(admin):
    page = admin.get("Process/Replace_CostCenters.aspx?MnuCode=010413")
    page = admin.post(page, {page.name_of("rdbAccSel"): "1"}, target=page.name_of("rdbAccSel"))
    page = click(admin, page, "Ok", **{"CCO_CODE$TextBox1": "95-001", "CCN_CODE$TextBox1": "95-002",
                 "txtAccountCodeFrom$TextBox1": "95-03", "txtAccountCodeTo$TextBox1": "95-03",
                 "fromDate$dateInput": "2026-07-01", "toDate$dateInput": "2026-07-31"})
    assert message(page) == "Record Saved Successfully"
    assert lines("VD_COSTCNTR_CODE = '95002'") == [["PCV", "1", "2", "9503", "95002"], ["PJV", "1", "2", "9503", "95002"]]
    assert len(lines("VD_COSTCNTR_CODE = '95001'")) == 4


def test_replace_cost_centre_refuses_a_group_or_inactive_centre_and_reports_no_change(admin):
    page = admin.get("Process/Replace_CostCenters.aspx?MnuCode=010413")
    page = click(admin, page, "Ok", **{"CCO_CODE$TextBox1": "95-001", "CCN_CODE$TextBox1": "95-003"})
    assert message(page) == "You have specified an inActive New A/c!"
    page = click(admin, page, "Ok", **{"CCO_CODE$TextBox1": "95-001", "CCN_CODE$TextBox1": "95"})
    assert message(page) == "You have specified an invalid New 95 code"
    page = click(admin, page, "Ok", **{"CCO_CODE$TextBox1": "95-001", "CCN_CODE$TextBox1": "95-002",
                 "fromDate$dateInput": "2026-09-01", "toDate$dateInput": "2026-09-30"})
    assert message(page) == "Record Saved Unsuccessful"
    assert len(lines("VD_COSTCNTR_CODE = '95001'")) == 4


def test_replace_cost_centre_refuses_an_unknown_new_centre(admin):
    page = admin.get("Process/Replace_CostCenters.aspx?MnuCode=010413")
    page = click(admin, page, "Ok", **{"CCO_CODE$TextBox1": "95-001", "CCN_CODE$TextBox1": "95-009"})
    assert message(page) == "You have specified an invalid New 95009 code"
    assert len(lines("VD_COSTCNTR_CODE = '95001'")) == 4


# 48. Close a period

def label(page, name):
    """The text of a label of the page."""
    m = re.search(r'id="[^"]*_%s"[^>]*>(.*?)</span>' % name, page.text, re.S)
    return " ".join(html.unescape(m.group(1)).split()) if m else ""


def period_end(browser, choice):
    """Chooses temporary (0), permanent (1) or cancel (2) on the period end screen and clicks OK."""
    page = browser.get("GL/PeriodEnd.aspx?MnuCode=010408")
    return click(browser, page, "btnok", RbPeriodEnd=choice)


def status(period):
    return sql("SELECT CL_CLOSED FROM GL_CALENDAR WHERE CL_CO_CODE = '0001' AND CL_YEAR = '2026' AND CL_PER = %d" % period)[0][0]


@pytest.fixture
def calendar():
    """Every period of 2026 open, admin in period 1 and the vouchers of July unposted again
    afterwards."""
    unposted = sql("SELECT VM_VCHR_TYPE, VM_NO FROM GL_VCHRMASTER WHERE VM_YEAR = '2026' AND VM_PER = 1 AND IFNULL(VM_PST_TAG, '0') <> '1'")
    yield
    sql("UPDATE GL_CALENDAR SET CL_CLOSED = '0' WHERE CL_YEAR = '2026'; UPDATE GI_USERS SET USR_CRNT_YEAR = '2026', USR_CRNT_PER = 1 WHERE USR_ID = 'admin'")
    for vtype, no in unposted:
        sql("UPDATE GL_VCHRMASTER SET VM_PST_TAG = '0' WHERE VM_YEAR = '2026' AND VM_PER = 1 AND VM_VCHR_TYPE = '%s' AND VM_NO = '%s'" % (vtype, no))


def test_period_is_closed_temporarily_cancelled_and_closed_permanently(calendar):
    browser = Browser()
    sign_in(browser, "admin", "admin123")
    page = period_end(browser, "0")
    assert label(page, "lblAlert1") == "Do you want to start period end process" and "Alert1();" in page.text
    page = click(browser, page, "btnYes")
    assert label(page, "lblAlert") == "Period JULY 2026 has been closed"
    assert status(1) == "1" and status(2) == "0"
    assert label(period_end(browser, "0"), "lblAlert1") == "Do you want to start period end process"
    browser = Browser()
    sign_in(browser, "admin", "admin123")
    page = period_end(browser, "0")
    assert label(page, "lblAlert") == "Current period is already temporary closed" and "Alert1();" not in page.text
    page = period_end(browser, "2")
    assert label(page, "lblAlert1") == "Do you want to cancel temporary period end processing?"
    page = click(browser, page, "btnYes")
    assert "has been canceled" in label(page, "lblAlert")
    assert status(1) == "0"
    page = period_end(browser, "1")
    assert label(page, "lblAlert") == "Unposted vouchers exists for the current period" and "Alert1();" not in page.text
    assert status(1) == "0"
    sql("UPDATE GL_VCHRMASTER SET VM_PST_TAG = '1' WHERE VM_YEAR = '2026' AND VM_PER = 1")
    page = period_end(browser, "1")
    assert label(page, "lblAlert1") == "Do you want to start period end process?"
    page = click(browser, page, "btnYes")
    assert label(page, "lblAlert") == "Period JULY 2026 has been closed"
    assert status(1) == "2"
    assert sql("SELECT USR_CRNT_PER FROM GI_USERS WHERE USR_ID = 'admin'") == [["2"]]
    page = period_end(browser, "2")
    assert label(page, "lblAlert") == "Period is already opened"


def test_period_end_keeps_the_order_of_periods(calendar):
    sql("UPDATE GI_USERS SET USR_CRNT_PER = 3 WHERE USR_ID = 'admin'")
    browser = Browser()
    sign_in(browser, "admin", "admin123")
    page = period_end(browser, "1")
    assert label(page, "lblAlert") == "Previous period is not closed" and "Alert1();" not in page.text
    page = period_end(browser, "2")
    assert label(page, "lblAlert") == "Period is already opened"
    assert status(3) == "0"



def pick(browser, page, row, checklist, column, title):
    """Filters a check list of a voucher line on a column and double-clicks the row showing title."""
    grid = "ctl00$ContentPlaceHolder1$glVchDetail$ctl%02d$%s$RadGrid1" % (row + 2, checklist)
    box = next(n for n, _, _, _ in page.fields if n.startswith(grid + "$") and n.endswith("FilterTextBox_" + column))
    page = browser.post(page, {box: title}, button=box.replace("FilterTextBox_", "Filter_"))
    table = page.text[page.text.index('name="%s"' % grid):]
    index = next(re.search(r'data-index="(\d+)"', tr).group(1) for tr in re.findall(r"<tr[^>]*>.*?</tr>", table, re.S)
                 if re.search(r">\s*%s\s*<" % re.escape(title), tr))
    return browser.post(page, {"__EVENTTARGET": grid, "__EVENTARGUMENT": "FireCommand:DoubleClick:" + index})


def line(browser, page, row, title, debit, credit):
    """Fills a voucher line: its account (picked by title), cost centre, debit and credit."""
    page = pick(browser, page, row, "ChartOfAccountCheckList", "CA_TITLE", title)
    page = pick(browser, page, row, "CostOfCenterCheckList", "CC_DESC", "Old branch")
    prefix = "ctl00$ContentPlaceHolder1$glVchDetail$ctl%02d$" % (row + 2)
    field = prefix + ("TXT_VD_DR_AMT" if debit != "0" else "TXT_VD_CR_AMT")
    return browser.post(page, {field: debit if debit != "0" else credit}, target=field)


def test_temporarily_closed_period_refuses_a_new_voucher(calendar):
    browser = Browser()
    sign_in(browser, "admin", "admin123")
    click(browser, period_end(browser, "0"), "btnYes")
    assert status(1) == "1"
    browser = Browser()
    sign_in(browser, "admin", "admin123")
    page = browser.get("GL/IVoucherEntry.aspx?MnuCode=010301&VchrType=PJV&title=Process%20Journal&case=N")
    page = line(browser, page, 0, "Old office", "75", "0")
    page = browser.post(page, target=page.postback_target("lnkAddRow"))
    page = line(browser, page, 1, "Payables", "0", "75")
    page = click(browser, page, "Top_Save", txtNarration="Late entry")
    assert "Period is temporarily closed" in alerts(page)
    assert sql("SELECT COUNT(*) FROM GL_VCHRMASTER WHERE VM_DESC = 'Late entry'") == [["0"]]

# 49. Run the year end

DOLLAR = "0002"


@pytest.fixture
def year_end():
    """Admin in June 2026 (period 12) with no calendar of 2027 yet, the company's default voucher
    type PJV, retained earnings 95-05, sales 95-06 and rent 95-07 with 2026 vouchers; all put back
    afterwards (the retained-earnings preference and the dollar are entered by the test)."""
    sql("INSERT IGNORE INTO GL_CHARTOFACC (CA_CO_CODE, CA_SITE_CODE, CA_ACC_CODE, CA_ACC_CODE_MASK, CA_TITLE, CA_TYPE, CA_LVL, CA_NATURE, CA_ACTIVE_TAG) VALUES "
        "('0001', '0001', '9505', '95-05', 'Retained earnings', '2', 2, '5', '1'), ('0001', '0001', '9506', '95-06', 'Sales', '2', 2, '3', '1'), "
        "('0001', '0001', '9507', '95-07', 'Rent', '2', 2, '4', '1')")
    sql("UPDATE GL_COINFO SET CI_VT_CODE = 'PJV' WHERE CI_CODE = '0001'; UPDATE GI_USERS SET USR_CRNT_PER = 12 WHERE USR_ID = 'admin'")
    sql("DELETE FROM GL_CALENDAR WHERE CL_CO_CODE = '0001' AND CL_YEAR = '2027'")
    voucher("PJV", "3", 3, "2026-09-10", [("9501", "", 500, 0), ("9506", "", 0, 500)])
    voucher("PJV", "4", 7, "2027-01-10", [("9507", "95001", 200, 0), ("9503", "", 0, 200)])
    yield
    sql("DELETE FROM GL_CALENDAR WHERE CL_YEAR = '2027'; DELETE FROM GL_YEAREND WHERE YR_YEAR = '2027'; UPDATE GL_YEAREND SET YR_EXECUTED = '0' WHERE YR_YEAR = '2026'")
    sql("DELETE FROM GL_VCHRDETAIL WHERE VD_VCHR_TYPE = 'PJV' AND (VD_VCHR_NO IN ('3', '4') OR VD_VCHR_PER = 12) OR VD_YEAREND_TAG = '1'; "
        "DELETE FROM GL_VCHRMASTER WHERE VM_VCHR_TYPE = 'PJV' AND (VM_NO IN ('3', '4') OR VM_PER = 12); DELETE FROM GL_TRACKPROCESS")
    sql("UPDATE GL_PREFDETAIL SET PD_USERVALUE = '' WHERE PD_PRGCODE = 'GLSY'; UPDATE GL_COINFO SET CI_VT_CODE = NULL")
    sql("DELETE FROM GL_CURRPERIODWISE WHERE CP_YEAR = '2026' AND CP_CURR_CODE IN ('0001', '{0}'); DELETE FROM GL_CURRRATE WHERE CR_CODE = '{0}'".format(DOLLAR))
    sql("UPDATE GI_USERS SET USR_CRNT_YEAR = '2026', USR_CRNT_PER = 1 WHERE USR_ID = 'admin'")


def journal(browser, narration, lines, currency=None):
    """Enters a PJV on the voucher entry, its lines (account title, debit, credit) in a currency
    picked on each line, and saves it: its number."""
    page = browser.get("GL/IVoucherEntry.aspx?MnuCode=010301&VchrType=PJV&title=Process%20Journal&case=N")
    for row, (title, debit, credit) in enumerate(lines):
        if row:
            page = browser.post(page, target=page.postback_target("lnkAddRow"))
        page = line(browser, page, row, title, debit, credit)
        if currency:
            box = "ctl00$ContentPlaceHolder1$glVchDetail$ctl%02d$rdpVD_CURR_CODE" % (row + 2)
            page = browser.post(page, {box: currency}, target=box)
    page = click(browser, page, "Top_Save", txtNarration=narration)
    return re.search(r"Vocuher# is (\d+)", " ".join(alerts(page))).group(1)


def test_year_end_opens_the_next_year_and_closes_income_and_expense(year_end):
    browser = Browser()
    sign_in(browser, "admin", "admin123")
    # The retained-earnings account is set on the preferences screen (its fourth root).
    tree = "ctl00$ContentPlaceHolder1$RadTreeView2"
    page = browser.get("GL/IPreference.aspx?MnuCode=010203")
    page = browser.post(browser.post(page, {"__EVENTTARGET": tree, "__EVENTARGUMENT": "Expand|3"}), {"__EVENTTARGET": tree, "__EVENTARGUMENT": "Click|3:0"})
    assert "Retained earnings account" in page.text
    page = click(browser, click(browser, page, "Top_Edit"), "Top_Save", txt="9505")
    assert sql("SELECT PD_USERVALUE FROM GL_PREFDETAIL WHERE PD_PRGCODE = 'GLSY' AND PD_PROPERTYCODE = '0000001200'") == [["9505"]]
    # A dollar with its rates, and a rupee and a dollar journal entered, verified and posted.
    second_currency(browser, DOLLAR, "Dollar", 2, {"0001": ["1", "0.0035"], "0002": ["280", "1"]})
    numbers = [journal(browser, "Year rupees", [("Rent", "12000", "0"), ("Sales", "0", "5000"), ("Old office", "0", "7000")]),
               journal(browser, "Year dollars", [("Rent", "150", "0"), ("Old office", "0", "150")], DOLLAR)]
    assert sql("SELECT VD_CURR_CODE, SUM(VD_DR_AMT), SUM(VD_CR_AMT) FROM GL_VCHRDETAIL WHERE VD_VCHR_TYPE = 'PJV' AND VD_VCHR_PER = 12 GROUP BY 1 ORDER BY 1") == [
        ["0001", "12000.0000", "12000.0000"], [DOLLAR, "150.0000", "150.0000"]]
    page = browser.get("Process/Voucher_Verification.aspx?MnuCode=010401")
    boxes = {re.search(r'name="([^"]*\$select)"', row).group(1): "on" for row in re.findall(r'<tr[^>]*data-index="\d+"[^>]*>.*?</tr>', page.text, re.S) if "Year " in row}
    assert len(boxes) == 2 and "Voucher Verified Successfully" in alerts(browser.post(page, boxes, button=page.name_of("Top_Verify")))
    page = browser.get("Process/Voucher_Post.aspx?MnuCode=010402")
    rows = lambda grid: re.findall(r'<tr[^>]*data-index="(\d+)"[^>]*>(.*?)</tr>', page.text[page.text.index('name="%s"' % page.name_of(grid)):], re.S)
    index = next(i for i, row in rows("RadGrid3") if ">PJV<" in row)
    page = browser.post(page, {page.name_of("RadGrid3"): index, "__EVENTARGUMENT": "RowClick:" + index, page.name_of("VT_CODE_HIDDEN_FILED"): "PJV"}, target=page.name_of("RadGrid3"))
    picked = ",".join(i for i, row in rows("RadGrid1") if "Year " in row)
    assert "Record is posted sucessfully " in alerts(browser.post(page, {page.name_of("RadGrid1"): picked}, button=page.name_of("Top_Post")))
    assert sql("SELECT VM_NO, VM_VERIFIED, VM_PST_TAG FROM GL_VCHRMASTER WHERE VM_VCHR_TYPE = 'PJV' AND VM_PER = 12 ORDER BY VM_NO") == [[n, "1", "1"] for n in numbers]

    page = browser.get("Process/Temporary_PeriodEnd.aspx?MnuCode=010409")
    page = click(browser, page, "btn_start")
    assert message(page) == "Please Select Year Close Type"
    page = browser.post(page, {page.name_of("YearClose"): "_rdoTemporaryEnd"}, button=page.name_of("btn_start"))
    assert message(page) == ""
    page = browser.post(page, {page.name_of("chk_year_end_vouchr"): "on"}, button=page.name_of("btn_ok"))
    assert message(page) == "Calendar Has Been Generated"
    assert sql("SELECT COUNT(*), MIN(CL_ST_DT), MAX(CL_END_DT) FROM GL_CALENDAR WHERE CL_CO_CODE = '0001' AND CL_YEAR = '2027'") == [
        ["13", "2027-07-01 00:00:00", "2028-06-30 00:00:00"]]
    assert sql("SELECT YR_YEAR, YR_EXECUTED FROM GL_YEAREND WHERE YR_CO_CODE = '0001' ORDER BY YR_YEAR") == [["2026", "1"], ["2027", "0"]]
    assert sql("SELECT USR_CRNT_YEAR, USR_CRNT_PER FROM GI_USERS WHERE USR_ID = 'admin'") == [["2027", "1"]]
    page = click(browser, page, "Ok")
    assert message(page) == "Vouchers Has Been Generated"
    assert sql("SELECT VM_YEAR, VM_PER, VM_PST_TAG FROM GL_VCHRMASTER WHERE VM_VCHR_TYPE = 'PJV' AND VM_DESC = 'Year end voucher'") == [["2026", "12", "1"]] * 2
    # Income and expense of the year in each currency, those of the journals too, go to retained
    # earnings, which takes the net of every closed account (other tests' vouchers of the year
    # too), so each currency's voucher balances.
    assert sql("SELECT VD_ACC_CODE, VD_COSTCNTR_CODE, VD_DR_AMT, VD_CR_AMT, VD_CURR_CODE FROM GL_VCHRDETAIL WHERE VD_YEAREND_TAG = '1' "
               "AND VD_ACC_CODE IN ('9506', '9507') ORDER BY VD_CURR_CODE, VD_ACC_CODE, VD_COSTCNTR_CODE") == [
        ["9506", "", "500.0000", "0.0000", "0001"], ["9506", "95001", "5000.0000", "0.0000", "0001"], ["9507", "95001", "0.0000", "12200.0000", "0001"],
        ["9507", "95001", "0.0000", "150.0000", DOLLAR]]
    assert sql("SELECT VD_CURR_CODE, SUM(VD_DR_AMT) - SUM(VD_CR_AMT), SUM(VD_ACC_CODE = '9505') FROM GL_VCHRDETAIL WHERE VD_YEAREND_TAG = '1' "
               "GROUP BY 1 ORDER BY 1") == [["0001", "0.0000", "1"], [DOLLAR, "0.0000", "1"]]
    assert sql("SELECT VD_DR_AMT, VD_CR_AMT FROM GL_VCHRDETAIL WHERE VD_YEAREND_TAG = '1' AND VD_ACC_CODE = '9505' AND VD_CURR_CODE = '%s'" % DOLLAR) == [
        ["150.0000", "0.0000"]]
    page = browser.get("Process/Temporary_PeriodEnd.aspx?MnuCode=010409")
    page = browser.post(page, {page.name_of("YearClose"): "_rdoPermanentEnd"}, button=page.name_of("btn_start"))
    assert message(page) == "Please Goto Last Period Before Executing Year End"


def test_year_end_checks_the_period_of_its_own_sign_in(admin):
    june = Browser()
    sign_in(june, "admin", "admin123")
    try:
        page = june.get("GL/IChangePeriod.aspx?app=GL&MnuCode=010206")
        page = click(june, click(june, page, "Top_Edit"), "Top_Save", ddlChangepr="june")
        page = june.get("Process/Temporary_PeriodEnd.aspx?MnuCode=010409")
        # meanwhile the first sign-in, still in July, goes home and opens the year end too
        admin.get("ISHerp_GL.aspx")
        admin.get("Process/Temporary_PeriodEnd.aspx?MnuCode=010409")
        page = june.post(page, {page.name_of("YearClose"): "_rdoTemporaryEnd"}, button=page.name_of("btn_start"))
        assert message(page) == ""
    finally:
        sql("UPDATE GI_USERS SET USR_CRNT_YEAR = '2026', USR_CRNT_PER = 1 WHERE USR_ID = 'admin'")


# 51. Re-calculate reporting-currency amounts

@pytest.fixture
def dollar_vouchers():
    """A second currency (dollar, reporting currency 2), the rates of July 2026 and two dollar
    vouchers, the first unposted, the second posted."""
    sql("INSERT IGNORE INTO GL_CURRRATE (CR_CO_CODE, CR_SITE_CODE, CR_CODE, CR_TITLE, CR_SYMBOL, CR_REP_CURRNO, CR_EXCH_RATE) VALUES ('0001', '0001', '0002', 'Dollar', '$', 2, 280)")
    sql("INSERT IGNORE INTO GL_CURRPERIODWISE (CP_CO_CODE, CP_SITE_CODE, CP_CURR_CODE, CP_YEAR, CP_PER, CP_EXCH_RATEREP1, CP_EXCH_RATEREP2) VALUES "
        "('0001', '0001', '0001', '2026', 1, 280, 0.0036), ('0001', '0001', '0002', '2026', 1, 2.5, 1)")
    voucher("PJV", "5", 1, "2026-07-20", [("9501", "", 10, 0), ("9503", "", 0, 10)], "0002")
    voucher("PJV", "6", 2, "2026-08-20", [("9501", "", 20, 0), ("9503", "", 0, 20)], "0002")
    sql("UPDATE GL_VCHRDETAIL SET VD_PST_TAG = '1' WHERE VD_VCHR_TYPE = 'PJV' AND VD_VCHR_NO = '6'")
    yield
    sql("DELETE FROM GL_VCHRDETAIL WHERE VD_VCHR_TYPE = 'PJV' AND VD_VCHR_NO IN ('5', '6'); DELETE FROM GL_VCHRMASTER WHERE VM_VCHR_TYPE = 'PJV' AND VM_NO IN ('5', '6')")
    sql("DELETE FROM GL_CURRPERIODWISE WHERE CP_YEAR = '2026' AND CP_PER = 1; DELETE FROM GL_CURRRATE WHERE CR_CODE = '0002'")


def reporting_amounts(no):
    return sql("SELECT VD_TRANS_NO, VD_DR_REPCURR1, VD_CR_REPCURR1, VD_DR_REPCURR2, VD_CR_REPCURR2 FROM GL_VCHRDETAIL "
               "WHERE VD_VCHR_TYPE = 'PJV' AND VD_VCHR_NO = '%s' ORDER BY VD_TRANS_NO" % no)


def test_recalculate_puts_the_period_rates_on_the_unposted_lines_of_a_currency(dollar_vouchers):
    browser = Browser()
    sign_in(browser, "admin", "admin123")
    page = browser.get("Process/Re-Calculate.aspx?MnuCode=010411")
    form = {k: v for k, v in page.form_values().items() if "ddl_Currency1" not in k}
    form[page.name_of("Top_Clear")] = "Clear"
    page = browser.open(page.url, urllib.parse.urlencode(form).encode(), {"Content-Type": "application/x-www-form-urlencoded"})
    assert alerts(page) == ["Select at least one currency "]
    assert reporting_amounts("5") == [["1", "10.0000", "0.0000", "NULL", "NULL"], ["2", "0.0000", "10.0000", "NULL", "NULL"]]
    group = page.name_of("Posting")
    page = browser.post(page, {group: "unpost"}, target=group.rsplit("$", 1)[0] + "$unpost")
    page = click(browser, page, "Top_Clear", currency_dropdown="0002", **{"ddl_Currency1$1": "Dollar"})
    assert alerts(page) == ["Process has been completed successfully"]
    assert reporting_amounts("5") == [["1", "10.0000", "0.0000", "10.0000", "0.0000"], ["2", "0.0000", "10.0000", "0.0000", "10.0000"]]
    assert reporting_amounts("6") == [["1", "20.0000", "0.0000", "NULL", "NULL"], ["2", "0.0000", "20.0000", "NULL", "NULL"]]
    browser.post(page, {group: "both"}, target=group.rsplit("$", 1)[0] + "$both")


def test_recalculate_changes_only_the_vouchers_of_the_type_clicked(admin):
    second_currency(admin, "0002", "Dollar", 2, {"0001": ["1", "0.0035"], "0002": ["280", "1"]})
    for vtype in ("PJV", "PCV"):
        page = admin.get("GL/IVoucherEntry.aspx?MnuCode=010301&VchrType=%s&title=Process&case=N" % vtype)
        box = "ctl00$ContentPlaceHolder1$glVchDetail$ctl02$rdpVD_CURR_CODE"
        page = line(admin, admin.post(page, {box: "0002"}, target=box), 0, "Old office", "10", "0")
        page = line(admin, admin.post(page, target=page.postback_target("lnkAddRow")), 1, "Payables", "0", "10")
        page = admin.post(page, {"__EVENTARGUMENT": "2"}, target=page.name_of("RadTabStrip2"))
        assert alerts(click(admin, page, "Top_Save", txtNarration="Dollar rent"))[0].startswith("Voucher Saved Successfully")
    query = ("SELECT VD_VCHR_TYPE, VD_TRANS_NO, VD_DR_REPCURR1, VD_CR_REPCURR1, VD_DR_REPCURR2, VD_CR_REPCURR2 FROM GL_VCHRDETAIL JOIN GL_VCHRMASTER "
             "ON VM_VCHR_TYPE = VD_VCHR_TYPE AND VM_NO = VD_VCHR_NO WHERE VM_DESC = 'Dollar rent' ORDER BY VD_VCHR_TYPE, VD_TRANS_NO")
    before = sql(query)
    try:
        page = admin.get("Process/Re-Calculate.aspx?MnuCode=010411")
        # a click on the PJV row: its script fills the hidden field with the cell it reads
        target, cell = re.search(r"getElementById\('[^']*_([^_']*)'\)\.value = row\.cells\[(\d+)\]\.innerText", page.text).groups()
        row = next(r for r in re.findall(r'<tr[^>]*data-index="\d+"[^>]*>(.*?)</tr>', page.text, re.S) if re.search(r">\s*PJV\s*<", r))
        value = re.sub(r"<[^>]+>", "", re.findall(r"<td[^>]*>(.*?)</td>", row, re.S)[int(cell)]).strip()
        page = click(admin, page, "Top_Clear", currency_dropdown="0002", **{"ddl_Currency1$1": "Dollar", target: value})
        assert alerts(page) == ["Process has been completed successfully"]
        after = sql(query)  # the PCV voucher keeps its amounts, the PJV one is recomputed
        assert after[:2] == before[:2] and after[2:] == [["PJV", "1", "10.0000", "0.0000", "10.0000", "0.0000"], ["PJV", "2", "0.0000", "10.0000", "0.0000", "10.0000"]]
    finally:
        sql("DELETE d FROM GL_VCHRDETAIL d JOIN GL_VCHRMASTER m ON m.VM_VCHR_TYPE = d.VD_VCHR_TYPE AND m.VM_NO = d.VD_VCHR_NO WHERE m.VM_DESC = 'Dollar rent'")
        sql("DELETE FROM GL_VCHRMASTER WHERE VM_DESC = 'Dollar rent'; DELETE FROM GL_CURRPERIODWISE WHERE CP_CURR_CODE IN ('0001', '0002'); DELETE FROM GL_CURRRATE WHERE CR_CODE = '0002'")


# 50. Post the foreign-currency gain/loss

@pytest.fixture
def dollar_bank(admin):
    """A dollar bank account 95-08 holding $100 booked at 280, the dollar (entered on its screen)
    with its rate of 25 July 2026, and the company's exchange gain (95-09) and loss (95-10)
    accounts for it picked on the company screen by their labels."""
    sql("INSERT IGNORE INTO GL_CHARTOFACC (CA_CO_CODE, CA_SITE_CODE, CA_ACC_CODE, CA_ACC_CODE_MASK, CA_TITLE, CA_TYPE, CA_LVL, CA_NATURE, CA_ACTIVE_TAG) VALUES "
        "('0001', '0001', '9508', '95-08', 'Dollar bank', '2', 2, '1', '1'), ('0001', '0001', '9509', '95-09', 'Exchange gain', '2', 2, '3', '1'), "
        "('0001', '0001', '9510', '95-10', 'Exchange loss', '2', 2, '4', '1')")
    second_currency(admin, "0002", "Dollar", 2, {})
    page = admin.get("GL/Company.aspx?MnuCode=010103")
    grid, index = page.name_of("RadGrid1"), re.search(r'data-index="(\d+)"(?:(?!</tr>).)*>0001<', page.text, re.S).group(1)
    page = admin.post(admin.post(page, {"__EVENTTARGET": grid, "__EVENTARGUMENT": "RowClick:" + index, grid: index}), button=page.name_of("Top_Edit"))
    panel = re.search(r"<legend>\s*Dollar\s*</legend>(.*?)</fieldset>", page.text, re.S).group(1)
    boxes = {re.search(r'%s\s*<input[^>]*name="([^"]*TextBox1)"' % label, panel).group(1): code for label, code in (("Gain", "95-09"), ("Loss", "95-10"))}
    assert message(admin.post(page, boxes, button=page.name_of("Top_Save"))) == "Record Saved Successfully"
    assert sql("SELECT CI_GAINLOSS_CR2, CI_GAINLOSS_DR2 FROM GL_COINFO WHERE CI_CODE = '0001'") == [["9509", "9510"]]
    sql("INSERT IGNORE INTO GL_CURRDATEWISE (CD_CO_CODE, CD_SITE_CODE, CD_CURR_CODE, CD_FC_RATE_TYPE, CD_YEAR, CD_DATE, CD_EXCH_RATEREP1, CD_EXCH_RATEREP2) "
        "VALUES ('0001', '0001', '0002', '1', '2026', '2026-07-25', 300, 1)")
    voucher("PJV", "8", 1, "2026-07-10", [("9508", "", 100, 0), ("9503", "", 0, 100)], "0002")
    sql("UPDATE GL_VCHRDETAIL SET VD_DR_REPCURR1 = VD_DR_AMT * 280, VD_CR_REPCURR1 = VD_CR_AMT * 280, VD_EXCH_RATE = 280, VD_PST_TAG = '1' "
        "WHERE VD_VCHR_TYPE = 'PJV' AND VD_VCHR_NO = '8'")
    yield
    sql("DELETE FROM GL_VCHRDETAIL WHERE VD_VCHR_TYPE = 'PJV' AND (VD_VCHR_NO = '8' OR VD_DESC = 'Gain And Loss'); "
        "DELETE FROM GL_VCHRMASTER WHERE VM_VCHR_TYPE = 'PJV' AND (VM_NO = '8' OR VM_DESC = 'Gain And Loss')")
    sql("DELETE FROM GL_CURRDATEWISE WHERE CD_DATE = '2026-07-25'; DELETE FROM GL_CURRRATE WHERE CR_CODE = '0002'")


def test_gain_loss_voucher_revalues_the_dollar_bank_and_is_deleted_again(dollar_bank):
    browser = Browser()
    sign_in(browser, "admin", "admin123")
    page = browser.get("Process/Foregion_Currency_Gain_Loss.aspx?MnuCode=010410")
    choice = {"ChartOfAccountCheckList$TextBox1": "95-08", "ChartOfAccountCheckList1$TextBox1": "95-08",
              "currency_dropdown": "0002", "vouchertype": "PJV"}
    page = click(browser, page, "Top_Process", **choice, **{"_SelctedDateTime$dateInput": "2026-07-25"})
    assert alerts(page) == ["Account nature required "]
    page = click(browser, page, "Top_Process", asset_id="on", **choice, **{"_SelctedDateTime$dateInput": "2026-08-25"})
    assert alerts(page) == ["Voucher Date must be in current period "]
    page = click(browser, page, "Top_Process", asset_id="on", **choice, **{"_SelctedDateTime$dateInput": "2026-07-24"})
    assert alerts(page) == ["Exchange Rate for the Selected date is not found"]
    assert sql("SELECT COUNT(*) FROM GL_VCHRMASTER WHERE VM_DESC = 'Gain And Loss'") == [["0"]]
    page = click(browser, page, "Top_Process", asset_id="on", **choice, **{"_SelctedDateTime$dateInput": "2026-07-25"})
    assert alerts(page) == []
    vouchers = sql("SELECT VM_VCHR_TYPE, VM_NO, VM_YEAR, VM_PER FROM GL_VCHRMASTER WHERE VM_DESC = 'Gain And Loss'")
    assert len(vouchers) == 1 and vouchers[0][0] == "PJV" and vouchers[0][2:] == ["2026", "1"]
    no = vouchers[0][1]
    assert sql("SELECT VD_ACC_CODE, VD_DR_AMT, VD_CR_AMT, VD_CURR_CODE FROM GL_VCHRDETAIL WHERE VD_VCHR_TYPE = 'PJV' AND VD_VCHR_NO = '%s' "
               "AND VD_VCHR_PER = 1 ORDER BY VD_TRANS_NO" % no) == [["9508", "2000.0000", "0.0000", "0002"], ["9509", "0.0000", "2000.0000", "0002"]]
    page = click(browser, click(browser, page, "TopControl1$Top_Delete"), "TopControl1$Top_Delete_Yes")
    assert "Gain And Loss" in page.text
    page = browser.post(page, {page.name_of("VCHRTYPE_H"): "PJV", page.name_of("VCHRNO_H"): no}, button=page.name_of("TopControl2$Top_Delete"))
    page = click(browser, page, "TopControl2$Top_Delete_Yes")
    assert alerts(page) == ["Selected Vocuher has been Delete."]
    assert sql("SELECT COUNT(*) FROM GL_VCHRDETAIL WHERE VD_VCHR_TYPE = 'PJV' AND VD_VCHR_NO = '%s'" % no) == [["0"]]
    assert sql("SELECT COUNT(*) FROM GL_VCHRMASTER WHERE VM_DESC = 'Gain And Loss'") == [["0"]]


# 54. Initialise the supplier withholding-tax limits of the current year

def test_wht_limits_of_the_current_year_start_again_from_nil():
    sql("DELETE FROM GL_SUPP_WHT WHERE SW_GL_CODE LIKE '95%'")
    sql("INSERT INTO GL_SUPP_WHT (SW_CO_CODE, SW_GL_CODE, SW_YEAR, SW_WHT_TYPE, SW_WHT_AMT) VALUES "
        "('0001', '9503', '2026', '01', 500), ('0001', '9503', '2026', '02', 700), ('0001', '9503', '2025', '01', 300)")
    browser = Browser()
    sign_in(browser, "admin", "admin123")
    page = browser.get("Process/WHT_Limit.aspx?MnuCode=010414")
    page = click(browser, page, "ok_btn")
    assert alerts(page) == ["Supplier WHT limits for current year have been initialized"]
    assert sql("SELECT SW_YEAR, SW_WHT_TYPE, SW_WHT_AMT FROM GL_SUPP_WHT WHERE SW_GL_CODE = '9503' ORDER BY SW_YEAR, SW_WHT_TYPE") == [
        ["2025", "01", "300.0000"], ["2026", "01", "0.0000"], ["2026", "02", "0.0000"]]
    sql("DELETE FROM GL_SUPP_WHT WHERE SW_GL_CODE LIKE '95%'")
