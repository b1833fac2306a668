"""GL vouchers of a type: opening and deleting them from the voucher list, copying, posting and
verifying them in the explorer, each through its menu screen, on own journal vouchers."""
import html
import os
import re
import subprocess

import pytest

from helpers import Browser, sign_in
from ledger import BANK, CASH, EXPENSE, SALES, put_vouchers, sql

# number, posted, description, lines (account, debit, credit): journal vouchers of 2026 period 1
JOURNALS = [
    ("1", "0", "Stationery bought", [(EXPENSE, 120, 0), (CASH, 0, 120)]),
    ("2", "0", "Cash banked", [(BANK, 400, 0), (CASH, 0, 400)]),
    ("3", "1", "Sales banked", [(BANK, 900, 0), (SALES, 0, 900)]),
]


@pytest.fixture(scope="module")
def admin():
    """Admin signed in, with the journal vouchers above stored through the voucher entry business
    layer and the right to modify and verify journal vouchers."""
    put_vouchers()
    sql("DELETE FROM GL_VCHRDETAIL WHERE VD_VCHR_TYPE = 'JV'; DELETE FROM GL_VCHRMASTER WHERE VM_VCHR_TYPE = 'JV'; "
        "DELETE FROM GL_DELVCHRDTL WHERE DVD_VCHR_TYPE = 'JV'; DELETE FROM GL_DELVCHRMST WHERE DVM_VCHR_TYPE = 'JV'")
    sql("INSERT IGNORE INTO GL_VCHRTYPEUSER (VTU_CO_CODE, VTU_SITE_CODE, VTU_CODE, VTU_USRID, VTU_ALLOWMODIFY, VTU_ALLOWVERIFY, VTU_VERLVL) "
        "VALUES ('0001', '0001', 'JV', 'admin', '1', '1', 1)")
    lines = []
    for no, posted, desc, rows in JOURNALS:
        lines.append("\t".join(["V", "0001", "0001", "JV", no, "2026", "1", "2026-07-10", posted, "0", desc]))
        for acc, dr, cr in rows:
            lines.append("\t".join(["L", acc, "01001", str(dr), str(cr), "0001", "", "", desc]))
    subprocess.run(["mono", os.environ["VOUCHER_SETUP"]], input="\n".join(lines) + "\n", capture_output=True, text=True, check=True)
    # the accrual tag and the amounts in the other reporting currencies, which the voucher entry
    # screen stores and reads back when a voucher is opened
    sql("UPDATE GL_VCHRMASTER SET VM_ACCRU_TAG = '0' WHERE VM_VCHR_TYPE = 'JV'; UPDATE GL_VCHRDETAIL SET " +
        ", ".join("VD_DR_REPCURR%d = VD_DR_AMT, VD_CR_REPCURR%d = VD_CR_AMT" % (n, n) for n in range(2, 6)) + " WHERE VD_VCHR_TYPE = 'JV'")
    browser = Browser()
    assert sign_in(browser, "admin", "admin123").url.endswith("/ISHerp_GL.aspx")
    yield browser
    sql("DELETE FROM GL_VCHRDETAIL WHERE VD_VCHR_TYPE = 'JV'; DELETE FROM GL_VCHRMASTER WHERE VM_VCHR_TYPE = 'JV'; "
        "DELETE FROM GL_DELVCHRDTL WHERE DVD_VCHR_TYPE = 'JV'; DELETE FROM GL_DELVCHRMST WHERE DVM_VCHR_TYPE = 'JV'")


def alerts(page):
    """The texts of the alerts the page opens."""
    return [html.unescape(a) for a in re.findall(r"alert\('([^']*)'\)", page.text)]


def grid_rows(page, grid):
    """The rows of a grid (from its selection field on), each as (data-index, row html)."""
    table = page.text[page.text.index('name="%s"' % page.name_of(grid)):]
    return [(int(m.group(1)), m.group(0)) for m in re.finditer(r'<tr[^>]*data-index="(\d+)"[^>]*>.*?</tr>', table, re.S)]


def row_of(page, grid, text):
    """The data-index of the grid's row showing text."""
    return next(i for i, row in grid_rows(page, grid) if re.search(r">\s*%s\s*<" % re.escape(text), row))


def row_click(browser, page, grid, text):
    """Clicks the row showing text of a grid that posts back on a row click."""
    name, index = page.name_of(grid), row_of(page, grid, text)
    return browser.post(page, {name: str(index), "__EVENTARGUMENT": "RowClick:%d" % index}, target=name)


def click(browser, page, button, **values):
    """Clicks a button (a TopControl one too) with the given control values."""
    return browser.post(page, {page.name_of(k): v for k, v in values.items()}, button=page.name_of(button))


def journal_list(browser, url):
    """Opens a screen listing voucher types and clicks the journal vouchers' type."""
    page = browser.get(url)
    return row_click(browser, page, "grd_vchrLst", "JV")


# 39. Browse vouchers of a type: open one to edit, delete one

def test_voucher_list_edit_opens_the_picked_voucher_for_a_user_with_the_modify_right(admin):
    page = journal_list(admin, "GL/IVoucherList.aspx?MnuCode=010301")
    page = row_click(admin, page, "grd_Vchrs", "Cash banked")
    opened = click(admin, page, "Top_Edit")
    assert "IVoucherEntry.aspx" in opened.url and "Vchrno=2" in opened.url and "case=E" in opened.url, alerts(opened)
    assert "Cash banked" in opened.text
    sql("UPDATE GL_VCHRTYPEUSER SET VTU_ALLOWMODIFY = '0' WHERE VTU_CODE = 'JV' AND VTU_USRID = 'admin'")
    try:
        page = row_click(admin, journal_list(admin, "GL/IVoucherList.aspx?MnuCode=010301"), "grd_Vchrs", "Cash banked")
        refused = click(admin, page, "Top_Edit")
    finally:
        sql("UPDATE GL_VCHRTYPEUSER SET VTU_ALLOWMODIFY = '1' WHERE VTU_CODE = 'JV' AND VTU_USRID = 'admin'")
    assert "Current user does not have right to edit selected vocuher type." in alerts(refused)


def test_voucher_list_unverifies_only_the_voucher_picked(admin):
    page = journal_list(admin, "GL/IVoucherList.aspx?MnuCode=010301")
    for desc, button in (("Stationery bought", "Top_Verify"), ("Cash banked", "Top_Verify"), ("Stationery bought", "Top_unVerify")):
        page = click(admin, row_click(admin, page, "grd_Vchrs", desc), button)
    # meanwhile a second sign-in verifies the first voucher again
    other = Browser()
    sign_in(other, "admin", "admin123")
    click(other, row_click(other, journal_list(other, "GL/IVoucherList.aspx?MnuCode=010301"), "grd_Vchrs", "Stationery bought"), "Top_Verify")
    page = click(admin, row_click(admin, page, "grd_Vchrs", "Cash banked"), "Top_unVerify")
    assert "Voucher Unverified Successfully" in alerts(page)
    assert sql("SELECT VM_NO, VM_VERIFIED FROM GL_VCHRMASTER WHERE VM_VCHR_TYPE = 'JV' AND VM_NO IN ('1', '2') ORDER BY VM_NO") == [["1", "1"], ["2", "0"]]
    click(admin, row_click(admin, page, "grd_Vchrs", "Stationery bought"), "Top_unVerify")


# 45. Explore vouchers: verify one and take it off again

def test_explorer_verifies_and_unverifies_the_voucher_picked(admin):
    page = journal_list(admin, "GL/VoucherExplorer.aspx?MnuCode=010504")
    page = row_click(admin, page, "grd_Vchrs", "Cash banked")
    page = click(admin, page, "TopVerify")
    assert "Voucher Verified Successfully" in alerts(page)
    assert sql("SELECT VM_VERIFIED FROM GL_VCHRMASTER WHERE VM_VCHR_TYPE = 'JV' AND VM_NO = '2'") == [["1"]]
    assert "Please Select voucher to verify." in alerts(click(admin, page, "TopUnVerify"))
    page = admin.post(page, {page.name_of("VerifyLvlList"): "-1"}, target=page.name_of("VerifyLvlList"))
    page = row_click(admin, page, "grd_Vchrs", "Cash banked")
    page = click(admin, page, "TopUnVerify")
    assert "Voucher Unverified Successfully" in alerts(page)
    assert sql("SELECT VM_NO, VM_VERIFIED FROM GL_VCHRMASTER WHERE VM_VCHR_TYPE = 'JV' ORDER BY VM_NO") == [["1", "0"], ["2", "0"], ["3", "0"]]


# 42. Copy a voucher, then delete the copy and a voucher of the business layer from the list

def test_copy_into_the_type_shown_numbers_the_copy_and_the_list_deletes_it(admin):
    page = journal_list(admin, "GL/ICopyVoucher.aspx?MnuCode=010403")
    picked, other = page.name_of("grd_Vchrs"), row_of(page, "grd_vchrLst", "RJ")
    page = admin.post(page, {picked: str(row_of(page, "grd_Vchrs", "Cash banked")), page.name_of("grd_vchrLst"): str(other),
                             "__EVENTARGUMENT": "RowClick:%d" % other}, target=page.name_of("grd_vchrLst"))
    assert "Office rent" in page.text
    assert "No Voucher Selected For Copying" in admin.post(page, button=page.name_of("btn_copy")).text
    page = journal_list(admin, "GL/ICopyVoucher.aspx?MnuCode=010403")
    for _ in range(2):
        page = admin.post(page, {picked: str(row_of(page, "grd_Vchrs", "Cash banked"))}, button=page.name_of("btn_copy"))
        assert re.search(r'<option selected="selected" value="JV">', page.text)
        page = admin.post(page, {page.name_of("ddl_Period"): "1"}, button=page.name_of("btnOkay"))
        assert "Voucher Copied Successfully" in page.text, re.findall(r'lblMessage"[^>]*>(.*?)</span>', page.text)
    assert sql("SELECT VM_NO, VM_DESC FROM GL_VCHRMASTER WHERE VM_VCHR_TYPE = 'JV' ORDER BY VM_NO") == [
        ["1", "Stationery bought"], ["2", "Cash banked"], ["3", "Sales banked"], ["4", "Cash banked"], ["5", "Cash banked"]]
    assert sql("SELECT VD_TRANS_NO, VD_ACC_CODE, VD_DR_AMT, VD_CR_AMT FROM GL_VCHRDETAIL WHERE VD_VCHR_TYPE = 'JV' AND VD_VCHR_NO = '5' ORDER BY 1") == [
        ["1", BANK, "400.0000", "0.0000"], ["2", CASH, "0.0000", "400.0000"]]

    page = journal_list(admin, "GL/IVoucherList.aspx?MnuCode=010301")
    for no, desc in (("5", "Cash banked"), ("1", "Stationery bought")):
        assert desc in dict(grid_rows(page, "grd_Vchrs"))[row_of(page, "grd_Vchrs", no)]
        page = row_click(admin, page, "grd_Vchrs", no)
        page = click(admin, click(admin, page, "Top_Delete"), "Top_Delete_Yes")
        assert "Delete Successfully" in alerts(page), alerts(page)
        assert sql("SELECT COUNT(*) FROM GL_VCHRMASTER WHERE VM_VCHR_TYPE = 'JV' AND VM_NO = '%s'" % no) == [["0"]]
        assert sql("SELECT DVD_TRANS_NO FROM GL_DELVCHRDTL WHERE DVD_VCHR_TYPE = 'JV' AND DVD_VCHR_NO = '%s' ORDER BY 1" % no) == [["1"], ["2"]]


# 44. Post vouchers

def test_posting_lists_the_type_clicked_and_posts_the_voucher_picked(admin):
    page = admin.get("Process/Voucher_Post.aspx?MnuCode=010402")
    cell = int(re.search(r"row\.cells\[(\d+)\]\.innerText", page.text).group(1))
    index = row_of(page, "RadGrid3", "JV")
    cells = re.findall(r"<td[^>]*>(.*?)</td>", dict(grid_rows(page, "RadGrid3"))[index], re.S)
    assert cell < len(cells), "the row-click script reads cell %d of a row of %d cells" % (cell, len(cells))
    page = admin.post(page, {page.name_of("RadGrid3"): str(index), "__EVENTARGUMENT": "RowClick:%d" % index,
                             page.name_of("VT_CODE_HIDDEN_FILED"): html.unescape(re.sub(r"<[^>]+>", "", cells[cell])).strip()},
                      target=page.name_of("RadGrid3"))
    assert "Cash banked" in page.text and "Sales banked" not in page.text
    index = row_of(page, "RadGrid1", "Cash banked")
    page = admin.post(page, {page.name_of("RadGrid1"): str(index)}, button=page.name_of("Top_Post"))
    assert "Record is posted sucessfully " in alerts(page)
    assert sql("SELECT VM_NO, VM_PST_TAG FROM GL_VCHRMASTER WHERE VM_VCHR_TYPE = 'JV' ORDER BY VM_NO") == [["2", "1"], ["3", "1"], ["4", "0"]]
