"""GL cheque payments, receipts and bank reconciliation, each through its menu screen."""
import datetime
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


def message(page):
    """The text of the page's message label."""
    m = re.search(r'<span id="[^"]*lblMessage"[^>]*>(.*?)</span>', page.text, re.S)
    return html.unescape(re.sub(r"<[^>]+>", "", m.group(1))).strip() if m else ""


def click(browser, page, button, **values):
    """Posts the form with the given control values by clicking a button."""
    return browser.post(page, {page.name_of(k): v for k, v in values.items()}, button=page.name_of(button))


def tick(browser, page, name, checked=True):
    """Ticks (or clears) an auto-posting check box, given its posted name."""
    page.fields = [(n, k, v, checked if n == name else c) for n, k, v, c in page.fields]
    return browser.post(page, target=name)


def grid_text(page, grid):
    """The HTML of a grid's table, from its id to the table's end."""
    start = page.text.index('_%s"' % grid)
    return page.text[start:page.text.index("</table>", start)]


@pytest.fixture(scope="module")
def admin():
    browser = Browser()
    page = sign_in(browser, "admin", "admin123")
    assert page.url.endswith("/ISHerp_GL.aspx"), page.url
    return browser


# 46. Reconcile a bank account

BANK = "0100"


@pytest.fixture()
def bank_vouchers():
    """A bank account with a cheque paid out (CP 1, 500) and a receipt paid in (RV 1, 300) in
    period 1, neither reconciled."""
    sql("DELETE FROM GL_VCHRDETAIL WHERE VD_ACC_CODE = '%s'; DELETE FROM GL_VCHRMASTER WHERE VM_VCHR_TYPE IN ('CP', 'RV') AND VM_NO = '1'" % BANK)
    sql("INSERT IGNORE INTO GL_CHARTOFACC (CA_CO_CODE, CA_SITE_CODE, CA_ACC_CODE, CA_ACC_CODE_MASK, CA_TITLE, CA_TYPE, CA_LVL, CA_ACCOUNT_TYPE, CA_ACTIVE_TAG) "
        "VALUES ('0001', '0001', '%s', '%s', 'Reconcile Bank', '2', 1, '3', '1')" % (BANK, BANK))
    for kind, payee, dr, cr in (("CP", "Office rent", 0, 500), ("RV", "Customer receipt", 300, 0)):
        sql("INSERT INTO GL_VCHRMASTER (VM_CO_CODE, VM_SITE_CODE, VM_YEAR, VM_PER, VM_VCHR_TYPE, VM_NO, VM_DT, VM_DESC, VM_PAYEE, VM_PST_TAG, VM_VERIFIED) "
            "VALUES ('0001', '0001', '2026', 1, '%s', '1', '2026-07-05', '%s', '%s', '0', '0')" % (kind, payee, payee))
        sql("INSERT INTO GL_VCHRDETAIL (VD_CO_CODE, VD_SITE_CODE, VD_YEAR, VD_VCHR_PER, VD_VCHR_TYPE, VD_VCHR_NO, VD_TRANS_NO, VD_ACC_CODE, VD_DR_AMT, VD_CR_AMT, VD_DT, VD_DESC) "
            "VALUES ('0001', '0001', '2026', 1, '%s', '1', 1, '%s', %d, %d, '2026-07-05', '%s')" % (kind, BANK, dr, cr, payee))
    yield
    sql("DELETE FROM GL_VCHRDETAIL WHERE VD_ACC_CODE = '%s'; DELETE FROM GL_VCHRMASTER WHERE VM_VCHR_TYPE IN ('CP', 'RV') AND VM_NO = '1'" % BANK)


def recon_checkbox(page, grid, row):
    """The posted name of the reconcile check box of a row of a grid."""
    names = [n for n, _, _, _ in page.fields if grid in n and n.endswith("chk_recon")]
    return names[row]


def test_bank_reconciliation_reconciles_a_cheque_and_reverses_it(admin, bank_vouchers):
    page = admin.get("GL/Bank_Reconciliation.aspx?MnuCode=010404")
    assert page.status == 200 and "Reconcile Bank" in page.text
    page = click(admin, page, "btn_proceed")
    rows = grid_text(page, "grd_VchrsRecon")
    assert "Office rent" in rows and "Customer receipt" in rows, message(page)
    page = tick(admin, page, recon_checkbox(page, "grd_VchrsRecon", 0))
    footer = re.search(r'lbl_dr_AMT_tot"[^>]*>([^<]*)<', page.text).group(1)
    assert footer == "-500.0000"
    page = click(admin, page, "btnOkay")
    assert message(page) == "Vouchers Reconciled"
    today = datetime.date.today().isoformat()
    assert sql("SELECT VD_VCHR_TYPE, VD_RECON_TAG, DATE(VD_RECON_DT) FROM GL_VCHRDETAIL WHERE VD_ACC_CODE = '%s' ORDER BY VD_VCHR_TYPE" % BANK) == \
        [["CP", "1", today], ["RV", "0", "NULL"]]
    # The reconciled cheque drops out of the list.
    page = click(admin, page, "btn_proceed")
    rows = grid_text(page, "grd_VchrsRecon")
    assert "Customer receipt" in rows and "Office rent" not in rows

    # Reverse: the cheques reconciled between two dates, untick the cheque and OK.
    page = click(admin, page, "btn_reverse")
    page = admin.post(page, {page.name_of("dt_frm$dateInput"): today, page.name_of("dt_to$dateInput"): today}, button=page.name_of("btn_dtOk"))
    rows = grid_text(page, "grd_rev")
    assert "Office rent" in rows and "Customer receipt" not in rows, message(page)
    page = tick(admin, page, recon_checkbox(page, "grd_rev", 0), checked=False)
    page = click(admin, page, "btn_RevOK")
    assert message(page) == "Vouchers Reversed"
    assert sql("SELECT VD_RECON_TAG, VD_RECON_DT FROM GL_VCHRDETAIL WHERE VD_ACC_CODE = '%s' AND VD_VCHR_TYPE = 'CP'" % BANK) == [["0", "NULL"]]
    page = click(admin, page, "btn_proceed")
    rows = grid_text(page, "grd_VchrsRecon")
    assert "Customer receipt" in rows and "Office rent" in rows


def test_bank_reconciliation_marks_a_cheque_issued_without_reconciling_it(admin, bank_vouchers):
    page = admin.get("GL/Bank_Reconciliation.aspx?MnuCode=010404")
    page = click(admin, page, "btn_proceed")
    issued = [n for n, _, _, _ in page.fields if "grd_VchrsRecon" in n and n.endswith("chk_issued")][0]
    page = tick(admin, page, issued)
    page = click(admin, page, "btnOkay")
    assert message(page) == "Vouchers Marked as Issued"
    today = datetime.date.today().isoformat()
    assert sql("SELECT VD_VCHR_TYPE, VD_ISSUED, VD_ISSUED_BY, DATE(VD_ISSUED_DATE), VD_RECON_TAG FROM GL_VCHRDETAIL WHERE VD_ACC_CODE = '%s' "
               "ORDER BY VD_VCHR_TYPE" % BANK) == [["CP", "1", "admin", today, "0"], ["RV", "0", "", "NULL", "0"]]
    # Issued but not reconciled: the cheque stays in the list.
    page = click(admin, page, "btn_proceed")
    assert "Office rent" in grid_text(page, "grd_VchrsRecon")


def test_bank_reconciliation_finds_nothing_in_a_period_without_vouchers(admin, bank_vouchers):
    page = admin.get("GL/Bank_Reconciliation.aspx?MnuCode=010404")
    page = click(admin, page, "btn_proceed", ddl_period="2")
    assert message(page) == "No Record Found"
