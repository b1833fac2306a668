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
    sql("INSERT IGNORE INTO GL_VCHRTYPEUSER (VTU_CO_CODE, VTU_SITE_CODE, VTU_CODE, VTU_USRID, VTU_ALLOWMODIFY, VTU_ALLOWVERIFY, VTU_VERLVL) "
        "VALUES ('0001', '0001', 'JV', 'admin', '1', '1', 1)")
    for no in ("1", "2"):
        sql("INSERT INTO GL_VCHRMASTER (VM_CO_CODE, VM_SITE_CODE, VM_YEAR, VM_PER, VM_VCHR_TYPE, VM_NO, VM_DT, VM_DESC, VM_PST_TAG, VM_VERIFIED, VM_DELETED, "
            "VM_CREATEDBY, VM_CREATEDWHEN, VM_MODIFIEDWHEN) VALUES ('0001', '0001', '2026', 1, 'JV', '%s', '2026-07-05', 'Rent %s', '0', '0', '0', 'admin', NOW(), NOW())" % (no, no))
        sql("INSERT INTO GL_VCHRDETAIL (VD_CO_CODE, VD_SITE_CODE, VD_YEAR, VD_VCHR_PER, VD_VCHR_TYPE, VD_VCHR_NO, VD_TRANS_NO, VD_ACC_CODE, VD_DR_AMT, VD_CR_AMT, VD_DT) "
            "VALUES ('0001', '0001', '2026', 1, 'JV', '%s', 1, '9101', 100, 0, '2026-07-05'), ('0001', '0001', '2026', 1, 'JV', '%s', 2, '91', 0, 100, '2026-07-05')" % (no, no))
    sql("UPDATE GL_VCHRMASTER SET VM_PST_TAG = '1' WHERE VM_VCHR_TYPE = 'JV' AND VM_NO = '2'")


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
    assert sql("SELECT VM_VERIFIED FROM GL_VCHRMASTER WHERE VM_VCHR_TYPE = 'JV' ORDER BY VM_NO") == [["0"], ["0"]]
    page = row_click(admin, page, "grd_Vchrs", 1)
    page = click(admin, page, "Top_Verify")
    assert "Voucher is already posted " in alerts(page)
    assert sql("SELECT VM_VERIFIED FROM GL_VCHRMASTER WHERE VM_VCHR_TYPE = 'JV' AND VM_NO = '2'") == [["0"]]
