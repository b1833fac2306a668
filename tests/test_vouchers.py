"""GL vouchers: entering and editing journal vouchers and browsing, verifying, posting and
deleting the vouchers of a type, each through its menu screen."""
import html
import re
import subprocess

import pytest

from helpers import Browser, sign_in


def sql(query):
    """The rows of a query on the program's database, each a list of strings."""
    out = subprocess.run(["mysql", "-h", "127.0.0.1", "-u", "alrorex", "-palrorex", "alrorex",
                          "-N", "-B", "-e", query], capture_output=True, text=True, check=True).stdout
    return [line.split("\t") for line in out.splitlines()]


def alerts(page):
    """The texts of the alerts the page opens."""
    return [html.unescape(a) for a in re.findall(r"alert\('([^']*)'\)", page.text)]


def row_click(browser, page, grid, index):
    """Clicks row index of a grid that posts back on a row click (the row becomes selected)."""
    name = page.name_of(grid)
    return browser.post(page, {name: str(index), "__EVENTARGUMENT": "RowClick:%d" % index}, target=name)


def click(browser, page, button, **values):
    """Posts the form with the given control values by clicking a button (a TopControl one too)."""
    return browser.post(page, {page.name_of(k): v for k, v in values.items()}, button=page.name_of(button))


@pytest.fixture(scope="module")
def admin():
    browser = Browser()
    page = sign_in(browser, "admin", "admin123")
    assert page.url.endswith("/ISHerp_GL.aspx"), page.url
    return browser


@pytest.fixture(scope="module", autouse=True)
def vouchers():
    """Two journal vouchers of period 1 with two lines each (the second posted), and admin's right
    to verify them."""
    sql("DELETE FROM GL_VCHRDETAIL WHERE VD_VCHR_TYPE = 'JV'; DELETE FROM GL_VCHRMASTER WHERE VM_VCHR_TYPE = 'JV'")
    sql("INSERT IGNORE INTO GL_CHARTOFACC (CA_CO_CODE, CA_SITE_CODE, CA_ACC_CODE, CA_ACC_CODE_MASK, CA_TITLE, CA_TYPE, CA_LVL, CA_NATURE, CA_ACCOUNT_TYPE, CA_ACTIVE_TAG, CA_ISNEGATIVE) "
        "VALUES ('0001', '0001', '91', '91', 'Banks', '1', 1, '1', '3', '1', '1'), ('0001', '0001', '9101', '91-01', 'Test Bank', '2', 2, '1', '3', '1', '1'), "
        "('0001', '0001', '9102', '91-02', 'Petty Cash', '2', 2, '1', '3', '1', '1')")
    sql("INSERT IGNORE INTO GL_COSTCNTR (CC_CO_CODE, CC_SITE_CODE, CC_COSTCNTR_CODE, CC_COSTCNTR_CODE_MASK, CC_DESC, CC_LVL, CC_TYPE, CC_ACTIVE_TAG) "
        "VALUES ('0001', '0001', '88', '88', 'Voucher Offices', 1, '1', '1'), ('0001', '0001', '88001', '88-001', 'Voucher Office', 2, '2', '1')")
    sql("INSERT IGNORE INTO GL_VCHRTYPEUSER (VTU_CO_CODE, VTU_SITE_CODE, VTU_CODE, VTU_USRID, VTU_ALLOWMODIFY, VTU_ALLOWVERIFY, VTU_VERLVL) "
        "VALUES ('0001', '0001', 'JV', 'admin', '1', '1', 1)")
    for no in ("1", "2"):
        sql("INSERT INTO GL_VCHRMASTER (VM_CO_CODE, VM_SITE_CODE, VM_YEAR, VM_PER, VM_VCHR_TYPE, VM_NO, VM_DT, VM_DESC, VM_PST_TAG, VM_VERIFIED, VM_DELETED, "
            "VM_CREATEDBY, VM_CREATEDWHEN, VM_MODIFIEDWHEN) VALUES ('0001', '0001', '2026', 1, 'JV', '%s', '2026-07-05', 'Rent %s', '0', '0', '0', 'admin', NOW(), NOW())" % (no, no))
        sql("INSERT INTO GL_VCHRDETAIL (VD_CO_CODE, VD_SITE_CODE, VD_YEAR, VD_VCHR_PER, VD_VCHR_TYPE, VD_VCHR_NO, VD_TRANS_NO, VD_ACC_CODE, VD_DR_AMT, VD_CR_AMT, VD_DT) "
            "VALUES ('0001', '0001', '2026', 1, 'JV', '%s', 1, '9101', 100, 0, '2026-07-05'), ('0001', '0001', '2026', 1, 'JV', '%s', 2, '91', 0, 100, '2026-07-05')" % (no, no))
    sql("UPDATE GL_VCHRMASTER SET VM_PST_TAG = '1' WHERE VM_VCHR_TYPE = 'JV' AND VM_NO = '2'")


def pick(browser, page, row, checklist, column, title):
    """Filters a check list of a voucher line on a column and double-clicks the row showing title."""
    grid = "ctl00$ContentPlaceHolder1$glVchDetail$ctl%02d$%s$RadGrid1" % (row + 2, checklist)
    box = next(n for n, _, _, _ in page.fields if n.startswith(grid + "$") and n.endswith("FilterTextBox_" + column))
    page = browser.post(page, {box: title}, button=box.replace("FilterTextBox_", "Filter_"))
    table = page.text[page.text.index('name="%s"' % grid):]
    index = next(re.search(r'data-index="(\d+)"', row).group(1) for row in re.findall(r"<tr[^>]*>.*?</tr>", table, re.S)
                 if re.search(r">\s*%s\s*<" % re.escape(title), row))
    return browser.post(page, {"__EVENTTARGET": grid, "__EVENTARGUMENT": "FireCommand:DoubleClick:" + index})


def line(browser, page, row, title, debit, credit):
    """Fills a voucher line: its account (picked by title), cost centre, debit and credit."""
    page = pick(browser, page, row, "ChartOfAccountCheckList", "CA_TITLE", title)
    page = pick(browser, page, row, "CostOfCenterCheckList", "CC_DESC", "Voucher Office")
    prefix = "ctl00$ContentPlaceHolder1$glVchDetail$ctl%02d$" % (row + 2)
    page = browser.post(page, {prefix + "TXT_VD_DR_AMT": debit}, target=prefix + "TXT_VD_DR_AMT")
    return browser.post(page, {prefix + "TXT_VD_CR_AMT": credit}, target=prefix + "TXT_VD_CR_AMT")


def add_row(browser, page):
    """Adds an empty line below the voucher's lines."""
    return browser.post(page, target=page.postback_target("lnkAddRow"))


# 38. Enter and edit a journal voucher

def test_journal_voucher_is_numbered_and_saved_when_balanced(admin):
    page = admin.get("GL/IVoucherEntry.aspx?MnuCode=010301&VchrType=JV&title=Journal%20Voucher&case=N")
    assert page.status == 200, re.sub(r"<[^>]+>", " ", page.text[page.text.find("<body"):])[:3000]
    page = line(admin, page, 0, "Test Bank", "250", "0")
    page = add_row(admin, page)
    page = line(admin, page, 1, "Petty Cash", "0", "200")
    page = click(admin, page, "Top_Save", txtNarration="Office supplies")
    assert "Please Balance Voucher Amount !" in alerts(page)
    prefix = "ctl00$ContentPlaceHolder1$glVchDetail$ctl03$"
    page = admin.post(page, {prefix + "TXT_VD_CR_AMT": "250"}, target=prefix + "TXT_VD_CR_AMT")
    page = click(admin, page, "Top_Save", txtNarration="Office supplies")
    assert "Voucher Saved Successfully Vocuher# is 3 " in alerts(page), (page.url, page.status, re.sub(r"<[^>]+>", " ", page.text[page.text.find("<body"):])[:2000])
    assert sql("SELECT VM_DESC, VM_PST_TAG, VM_VERIFIED FROM GL_VCHRMASTER WHERE VM_VCHR_TYPE = 'JV' AND VM_NO = '3'") == [["Office supplies", "0", "0"]]
    assert sql("SELECT VD_TRANS_NO, VD_ACC_CODE, VD_DR_AMT, VD_CR_AMT FROM GL_VCHRDETAIL WHERE VD_VCHR_TYPE = 'JV' AND VD_VCHR_NO = '3' ORDER BY VD_TRANS_NO") == [
        ["1", "9101", "250.0000", "0.0000"], ["2", "9102", "0.0000", "250.0000"]]


# 39. Browse the vouchers of a type

def test_voucher_list_verifies_and_unverifies_the_vouchers_of_a_type(admin):
    page = admin.get("GL/IVoucherList.aspx?MnuCode=010301")
    assert "Journal Voucher" in page.text and "Rent 1" not in page.text
    page = row_click(admin, page, "grd_vchrLst", 1)
    assert "Rent 1" in page.text and "Rent 2" in page.text
    page = row_click(admin, page, "grd_Vchrs", 0)
    page = click(admin, page, "Top_Verify")
    assert "Voucher Verified Successfully" in alerts(page)
    assert sql("SELECT VM_VERIFIED FROM GL_VCHRMASTER WHERE VM_VCHR_TYPE = 'JV' AND VM_NO = '1'") == [["1"]]
    assert sql("SELECT DISTINCT VD_VERIFIED FROM GL_VCHRDETAIL WHERE VD_VCHR_TYPE = 'JV' AND VD_VCHR_NO = '1'") == [["1"]]
    page = click(admin, page, "Top_unVerify")
    assert "Voucher Unverified Successfully" in alerts(page)
    assert sql("SELECT VM_VERIFIED FROM GL_VCHRMASTER WHERE VM_VCHR_TYPE = 'JV' AND VM_NO IN ('1', '2') ORDER BY VM_NO") == [["0"], ["0"]]
    page = row_click(admin, page, "grd_Vchrs", 1)
    page = click(admin, page, "Top_Verify")
    assert "Voucher is already posted " in alerts(page)
    assert sql("SELECT VM_VERIFIED FROM GL_VCHRMASTER WHERE VM_VCHR_TYPE = 'JV' AND VM_NO = '2'") == [["0"]]
