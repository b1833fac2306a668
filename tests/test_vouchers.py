"""GL vouchers: entering and editing journal vouchers and browsing, verifying, posting and
deleting the vouchers of a type, each through its menu screen."""
import html
import re
import subprocess
import urllib.parse
import uuid

import pytest

from helpers import Browser, sign_in
from ledger import report, second_currency
from test_coa import xlsx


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


def unticked(browser, page, button, *boxes):
    """Posts the form by clicking a button with the named check boxes unticked."""
    values = dict(page.form_values(), **{page.name_of(button): button})
    for box in boxes:
        values.pop(box, None)
    return browser.open(page.url, urllib.parse.urlencode(values).encode(), {"Content-Type": "application/x-www-form-urlencoded"})


@pytest.fixture(scope="module")
def admin():
    browser = Browser()
    page = sign_in(browser, "admin", "admin123")
    assert page.url.endswith("/ISHerp_GL.aspx"), page.url
    browser.menu = page
    return browser


@pytest.fixture(scope="module", autouse=True)
def vouchers():
    """Two journal vouchers of period 1 with two lines each (the second posted), and admin's right
    to verify them."""
    sql("DELETE FROM GL_VCHRDETAIL WHERE VD_VCHR_TYPE IN ('JV', 'CPV'); DELETE FROM GL_VCHRMASTER WHERE VM_VCHR_TYPE IN ('JV', 'CPV')")
    sql("DELETE FROM GL_DELVCHRDTL WHERE DVD_VCHR_TYPE = 'JV'; DELETE FROM GL_DELVCHRMST WHERE DVM_VCHR_TYPE = 'JV'")
    sql("INSERT IGNORE INTO GL_CHARTOFACC (CA_CO_CODE, CA_SITE_CODE, CA_ACC_CODE, CA_ACC_CODE_MASK, CA_TITLE, CA_TYPE, CA_LVL, CA_NATURE, CA_ACCOUNT_TYPE, CA_ACTIVE_TAG, CA_ISNEGATIVE) "
        "VALUES ('0001', '0001', '91', '91', 'Banks', '1', 1, '1', '3', '1', '1'), ('0001', '0001', '9101', '91-01', 'Test Bank', '2', 2, '1', '3', '1', '1'), "
        "('0001', '0001', '9102', '91-02', 'Petty Cash', '2', 2, '1', '3', '1', '1')")
    sql("INSERT IGNORE INTO GL_COSTCNTR (CC_CO_CODE, CC_SITE_CODE, CC_COSTCNTR_CODE, CC_COSTCNTR_CODE_MASK, CC_DESC, CC_LVL, CC_TYPE, CC_ACTIVE_TAG) "
        "VALUES ('0001', '0001', '88', '88', 'Voucher Offices', 1, '1', '1'), ('0001', '0001', '88001', '88-001', 'Voucher Office', 2, '2', '1')")
    sql("INSERT IGNORE INTO GL_VCHRTYPEUSER (VTU_CO_CODE, VTU_SITE_CODE, VTU_CODE, VTU_USRID, VTU_ALLOWMODIFY, VTU_ALLOWVERIFY, VTU_VERLVL) "
        "VALUES ('0001', '0001', 'JV', 'admin', '1', '1', 1)")
    for no in ("1", "2"):
        sql("INSERT INTO GL_VCHRMASTER (VM_CO_CODE, VM_SITE_CODE, VM_YEAR, VM_PER, VM_VCHR_TYPE, VM_NO, VM_DT, VM_DESC, VM_ACCRU_TAG, VM_PST_TAG, VM_VERIFIED, VM_DELETED, "
            "VM_CREATEDBY, VM_CREATEDWHEN, VM_MODIFIEDWHEN) VALUES ('0001', '0001', '2026', 1, 'JV', '%s', '2026-07-05', 'Rent %s', '0', '0', '0', '0', 'admin', NOW(), NOW())" % (no, no))
        sql("INSERT INTO GL_VCHRDETAIL (VD_CO_CODE, VD_SITE_CODE, VD_YEAR, VD_VCHR_PER, VD_VCHR_TYPE, VD_VCHR_NO, VD_TRANS_NO, VD_ACC_CODE, VD_DR_AMT, VD_CR_AMT, VD_DT) "
            "VALUES ('0001', '0001', '2026', 1, 'JV', '%s', 1, '9101', 100, 0, '2026-07-05'), ('0001', '0001', '2026', 1, 'JV', '%s', 2, '9102', 0, 100, '2026-07-05')" % (no, no))
    sql("UPDATE GL_VCHRDETAIL SET VD_COSTCNTR_CODE = '88001', VD_CURR_CODE = '0001', VD_EXCH_RATE = 1, " +
        ", ".join("VD_DR_REPCURR%d = VD_DR_AMT, VD_CR_REPCURR%d = VD_CR_AMT" % (n, n) for n in range(1, 6)) + " WHERE VD_VCHR_TYPE = 'JV'")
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
    """Fills a voucher line: its account (picked by title), cost centre and its debit or credit."""
    page = pick(browser, page, row, "ChartOfAccountCheckList", "CA_TITLE", title)
    page = pick(browser, page, row, "CostOfCenterCheckList", "CC_DESC", "Voucher Office")
    prefix = "ctl00$ContentPlaceHolder1$glVchDetail$ctl%02d$" % (row + 2)
    for field, amount in (("TXT_VD_DR_AMT", debit), ("TXT_VD_CR_AMT", credit)):
        if amount != "0":  # the other side's box is disabled once one side has an amount
            page = browser.post(page, {prefix + field: amount}, target=prefix + field)
    return page


def add_row(browser, page):
    """Adds an empty line below the voucher's lines."""
    return browser.post(page, target=page.postback_target("lnkAddRow"))


# 38. Enter and edit a journal voucher

def test_journal_voucher_is_numbered_and_saved_when_balanced(admin):
    link = re.search(r'href="(GL/IVoucherEntry\.aspx\?MnuCode=010302[^"]*)"', admin.menu.text).group(1)
    page = admin.get(html.unescape(link))
    assert page.status == 200, re.sub(r"<[^>]+>", " ", page.text[page.text.find("<body"):])[:3000]
    prefix = "ctl00$ContentPlaceHolder1$glVchDetail$ctl02$"
    page = admin.post(page, {prefix + "TXT_VD_DR_AMT": "250"}, target=prefix + "TXT_VD_DR_AMT")
    assert "ChartOfAccount can not be empty at row1" in alerts(click(admin, page, "Top_Save", txtNarration="Office supplies"))
    page = line(admin, page, 0, "Test Bank", "250", "0")
    page = add_row(admin, page)
    page = line(admin, page, 1, "Petty Cash", "0", "200")
    page = click(admin, page, "Top_Save", txtNarration="Office supplies")
    assert "Please Balance Voucher Amount !" in alerts(page)
    prefix = "ctl00$ContentPlaceHolder1$glVchDetail$ctl03$"
    page = admin.post(page, {prefix + "TXT_VD_CR_AMT": "250"}, target=prefix + "TXT_VD_CR_AMT")
    page = click(admin, page, "Top_Save", txtNarration="Office supplies")
    assert "Voucher Saved Successfully Vocuher# is 3 " in alerts(page)
    assert sql("SELECT VM_DESC, VM_PST_TAG, VM_VERIFIED FROM GL_VCHRMASTER WHERE VM_VCHR_TYPE = 'JV' AND VM_NO = '3'") == [["Office supplies", "0", "0"]]
    assert sql("SELECT VD_TRANS_NO, VD_ACC_CODE, VD_DR_AMT, VD_CR_AMT FROM GL_VCHRDETAIL WHERE VD_VCHR_TYPE = 'JV' AND VD_VCHR_NO = '3' ORDER BY VD_TRANS_NO") == [
        ["1", "9101", "250.0000", "0.0000"], ["2", "9102", "0.0000", "250.0000"]]


def test_journal_voucher_with_an_account_code_missing_from_the_chart_is_refused(admin):
    page = admin.get("GL/IVoucherEntry.aspx?MnuCode=010302&VchrType=JV&title=Journal%20Voucher&case=N")
    page = line(admin, add_row(admin, line(admin, page, 0, "Test Bank", "35", "0")), 1, "Petty Cash", "0", "35")
    box = next(n for n, _, _, _ in page.fields if n.startswith("ctl00$ContentPlaceHolder1$glVchDetail$ctl02$ChartOfAccountCheckList$") and n.endswith("TextBox1"))
    page = admin.post(page, {box: "91-99", page.name_of("txtNarration"): "Unknown account"}, button=page.name_of("Top_Save"))
    assert page.status == 200 and "Chart of Account does not exist at row1" in alerts(page)
    assert sql("SELECT COUNT(*) FROM GL_VCHRMASTER WHERE VM_VCHR_TYPE = 'JV' AND VM_DESC = 'Unknown account'") == [["0"]]


def test_journal_voucher_edit_rewrites_its_lines_unless_its_date_is_closed(admin):
    page = admin.get("GL/IVoucherEntry.aspx?MnuCode=010301&VchrType=JV&title=Journal%20Voucher&Vchrno=1&case=E")
    assert page.status == 200 and "Rent 1" in page.text, re.sub(r"<[^>]+>", " ", page.text[page.text.find("<body"):])[:1500]
    for row, field in ((0, "TXT_VD_DR_AMT"), (1, "TXT_VD_CR_AMT")):
        name = "ctl00$ContentPlaceHolder1$glVchDetail$ctl%02d$%s" % (row + 2, field)
        page = admin.post(page, {name: "300"}, target=name)
    sql("INSERT INTO GL_CLOSEDDT (CD_DATE, CD_APPCODE, CD_REMARKS, CD_LOCK) VALUES ('2026-07-05', '00', 'Audit', '1')")
    try:
        locked = click(admin, page, "Top_Save", txtNarration="Rent 1 revised")
        assert "Can not create voucher on closed Date" in alerts(locked)
        assert sql("SELECT VD_DR_AMT FROM GL_VCHRDETAIL WHERE VD_VCHR_TYPE = 'JV' AND VD_VCHR_NO = '1' AND VD_TRANS_NO = 1") == [["100.0000"]]
    finally:
        sql("DELETE FROM GL_CLOSEDDT WHERE CD_DATE = '2026-07-05'")
    page = click(admin, page, "Top_Save", txtNarration="Rent 1 revised")
    assert "Voucher Saved Successfully Vocuher# is 1 " in alerts(page)
    assert sql("SELECT VM_DESC FROM GL_VCHRMASTER WHERE VM_VCHR_TYPE = 'JV' AND VM_NO = '1'") == [["Rent 1 revised"]]
    assert sql("SELECT VD_TRANS_NO, VD_ACC_CODE, VD_DR_AMT, VD_CR_AMT FROM GL_VCHRDETAIL WHERE VD_VCHR_TYPE = 'JV' AND VD_VCHR_NO = '1' ORDER BY VD_TRANS_NO") == [
        ["1", "9101", "300.0000", "0.0000"], ["2", "9102", "0.0000", "300.0000"]]


def test_journal_voucher_edit_is_logged_when_changes_are_tracked(admin):
    sql("DELETE FROM GL_TRACK_LOG WHERE TL_DOCTYPE = 'JV'; INSERT INTO GL_PREFDETAIL (PD_CO_CODE, PD_SITE_CODE, PD_APPCODE, PD_PRGCODE, PD_PROPERTYCODE, "
        "PD_PROPERTYDESC, PD_TYPE, PD_USERVALUE) VALUES ('0001', '0001', '00', 'GLVE', '0000001400', 'Track voucher changes', 'C', '1')")
    try:
        page = admin.get("GL/IVoucherEntry.aspx?MnuCode=010301&VchrType=JV&title=Journal%20Voucher&Vchrno=1&case=E")
        assert "Voucher Saved Successfully Vocuher# is 1 " in alerts(click(admin, page, "Top_Save", txtNarration="Rent 1 tracked"))
        assert sql("SELECT TL_NO, TL_YEAR, TL_PERIOD FROM GL_TRACK_LOG WHERE TL_DOCTYPE = 'JV'") == [["1", "2026", "1"]]
    finally:
        sql("DELETE FROM GL_PREFDETAIL WHERE PD_PRGCODE = 'GLVE'; DELETE FROM GL_TRACK_LOG WHERE TL_DOCTYPE = 'JV'")


def test_journal_voucher_line_deleted_in_the_grid_is_removed_when_saved(admin):
    page = admin.get("GL/IVoucherEntry.aspx?MnuCode=010301&VchrType=JV&title=Journal%20Voucher&Vchrno=1&case=E")
    amount = dict((n, v) for n, _, v, _ in page.fields)["ctl00$ContentPlaceHolder1$glVchDetail$ctl02$TXT_VD_DR_AMT"]
    page = line(admin, add_row(admin, page), 2, "Petty Cash", "0", amount)
    page = admin.post(page, target=page.postback_target("ctl03$lnkDeleteRow"))
    assert [n for n, _, _, _ in page.fields if n.endswith("TXT_VD_CR_AMT")] == ["ctl00$ContentPlaceHolder1$glVchDetail$ctl%02d$TXT_VD_CR_AMT" % r for r in (2, 3)]
    page = click(admin, page, "Top_Save", txtNarration="Rent 1 revised")
    assert "Voucher Saved Successfully Vocuher# is 1 " in alerts(page)
    assert sql("SELECT VD_ACC_CODE, VD_DR_AMT, VD_CR_AMT FROM GL_VCHRDETAIL WHERE VD_VCHR_TYPE = 'JV' AND VD_VCHR_NO = '1' ORDER BY VD_TRANS_NO") == [
        ["9101", "%.4f" % float(amount), "0.0000"], ["9102", "0.0000", "%.4f" % float(amount)]]
    assert sql("SELECT COUNT(*) FROM GL_VCHRDETAIL WHERE VD_VCHR_TYPE = 'JV' AND VD_VCHR_NO = '1' AND VD_TRANS_NO = 2") == [["0"]]



def test_journal_voucher_lines_deleted_one_after_another_are_all_removed_when_saved(admin):
    page = admin.get("GL/IVoucherEntry.aspx?MnuCode=010302&VchrType=JV&title=Journal%20Voucher&case=N")
    page = line(admin, add_row(admin, line(admin, page, 0, "Test Bank", "60", "0")), 1, "Petty Cash", "0", "60")
    number = re.search(r"Vocuher# is (\d+)", " ".join(alerts(click(admin, page, "Top_Save", txtNarration="Two deletes")))).group(1)
    page = admin.get("GL/IVoucherEntry.aspx?MnuCode=010301&VchrType=JV&title=Journal%20Voucher&case=E&Vchrno=" + number)
    page = line(admin, add_row(admin, line(admin, add_row(admin, page), 2, "Petty Cash", "0", "60")), 3, "Test Bank", "60", "0")
    for _ in range(2):  # the first line twice: the stored debit, then the stored credit
        page = admin.post(page, target=page.postback_target("ctl02$lnkDeleteRow"))
    assert "Voucher Saved Successfully Vocuher# is %s " % number in alerts(click(admin, page, "Top_Save", txtNarration="Two deletes"))
    assert sql("SELECT VD_TRANS_NO, VD_ACC_CODE, VD_DR_AMT, VD_CR_AMT FROM GL_VCHRDETAIL WHERE VD_VCHR_TYPE = 'JV' AND VD_VCHR_NO = '%s' ORDER BY VD_TRANS_NO" % number) == [
        ["3", "9102", "0.0000", "60.0000"], ["4", "9101", "60.0000", "0.0000"]]



NEW = "GL/IVoucherEntry.aspx?MnuCode=010302&VchrType=JV&title=Journal%20Voucher&case=N"


def values(page, field):
    """The values of a field on each voucher line, in order."""
    return [v for n, _, v, _ in page.fields if n.startswith("ctl00$ContentPlaceHolder1$glVchDetail$") and n.endswith("$" + field)]


def test_journal_voucher_narration_and_line_description_keep_what_was_typed(admin):
    page = admin.get(NEW)
    narration = page.name_of("txtNarration")
    page = admin.post(page, {narration: "Courier charges"}, target=narration)
    page = add_row(admin, line(admin, page, 0, "Test Bank", "40", "0"))
    page = line(admin, page, 1, "Petty Cash", "0", "40")
    assert dict(page.form_values())[narration] == "Courier charges" and values(page, "TXT_VD_DESC") == ["Courier charges"] * 2
    page = click(admin, page, "Top_Save")
    number = re.search(r"Vocuher# is (\d+)", " ".join(alerts(page))).group(1)
    assert sql("SELECT VM_DESC FROM GL_VCHRMASTER WHERE VM_VCHR_TYPE = 'JV' AND VM_NO = '%s'" % number) == [["Courier charges"]]
    assert sql("SELECT VD_DESC FROM GL_VCHRDETAIL WHERE VD_VCHR_TYPE = 'JV' AND VD_VCHR_NO = '%s' ORDER BY VD_TRANS_NO" % number) == [["Courier charges"]] * 2


def test_journal_voucher_lines_are_imported_from_a_workbook(admin):
    rows = [["Line", "Account", "Cost centre", "Description", "Currency"] + ["Analysis %d" % n for n in range(1, 6)] +
            ["Debit", "Credit", "Reference", "Party", "Quantity", "Ref 1", "Ref 2", "Ref 3", "Customer"],
            ["1", "91-01", "88-001", "Imported debit", "0001"] + [""] * 5 + ["120", "", "", "", "", "", "", "", ""],
            ["2", "91-02", "88-001", "Imported credit", "0001"] + [""] * 5 + ["", "120", "", "", "", "", "", "", ""]]
    page = admin.get(NEW)
    form = dict(page.form_values(), **{page.name_of("btnUpload"): "Upload"})
    boundary = "----vchr" + uuid.uuid4().hex
    body = b"".join(('--%s\r\nContent-Disposition: form-data; name="%s"\r\n\r\n%s\r\n' % (boundary, k, v)).encode() for k, v in form.items())
    body += ('--%s\r\nContent-Disposition: form-data; name="%s"; filename="lines.xlsx"\r\nContent-Type: application/octet-stream\r\n\r\n'
             % (boundary, page.name_of("FileUpload1"))).encode() + xlsx(rows) + ("\r\n--%s--\r\n" % boundary).encode()
    page = admin.open(urllib.parse.urljoin(page.url, html.unescape(page.action)), body, {"Content-Type": "multipart/form-data; boundary=" + boundary})
    assert page.status == 200 and values(page, "TXT_VD_DESC") == ["Imported debit", "Imported credit"], alerts(page)
    # another user opens a new voucher before the imported lines are saved
    other = Browser()
    assert sign_in(other, "admin", "admin123").url.endswith("/ISHerp_GL.aspx") and other.get(NEW).status == 200
    page = click(admin, page, "Top_Save", txtNarration="Imported lines")
    number = re.search(r"Vocuher# is (\d+)", " ".join(alerts(page))).group(1)
    assert sql("SELECT VD_ACC_CODE, VD_COSTCNTR_CODE, VD_DESC, VD_DR_AMT, VD_CR_AMT FROM GL_VCHRDETAIL WHERE VD_VCHR_TYPE = 'JV' AND VD_VCHR_NO = '%s' "
               "ORDER BY VD_TRANS_NO" % number) == [["9101", "88001", "Imported debit", "120.0000", "0.0000"], ["9102", "88001", "Imported credit", "0.0000", "120.0000"]]
    assert admin.get("Login.aspx").status == 200


def test_journal_voucher_saved_as_default_is_loaded_into_a_new_voucher(admin):
    sql("DELETE FROM GL_DFLTACCVCHR")
    page = admin.get(NEW)
    assert "ModalPopup_On('ctl00_ContentPlaceHolder1_btnSAD',function(){ModalPopup_Show('ctl00_ContentPlaceHolder1_PanelAuto'" in page.text
    page = add_row(admin, line(admin, page, 0, "Test Bank", "75", "0"))
    page = line(admin, page, 1, "Petty Cash", "0", "75")
    page = click(admin, page, "btnOkayAuto", txtNarration="Float top-up", txtDefVchrType="Petty cash float")
    assert sql("SELECT DAC_VCHR_NO, DAC_VCHRTYPE, DAC_VCHRTITLE, DAC_VCHR_DESC, DAC_TRANS_NO, DAC_DFLT_ACC_CODE, DAC_COSTCNTR_CODE, DAC_DFLT_DR, DAC_DFLT_CR "
               "FROM GL_DFLTACCVCHR ORDER BY DAC_TRANS_NO") == [["1", "JV", "Float top-up", "Petty cash float", "1", "9101", "88001", "75.0000", "0.0000"],
                                                                ["1", "JV", "Float top-up", "Petty cash float", "2", "9102", "88001", "0.0000", "75.0000"]]
    page = admin.get(NEW)
    assert "ModalPopup_On('ctl00_ContentPlaceHolder1_btnDV',function(){ModalPopup_Show('ctl00_ContentPlaceHolder1_PanelDefVchr'" in page.text
    group = next(n for n, kind, v, _ in page.fields if kind == "radio" and v == "rdodefVchrs")
    page = admin.post(page, {group: "rdodefVchrs"}, target=group.rsplit("$", 1)[0] + "$rdodefVchrs")
    listed = [i for i, row in grid_rows(page, "RGDefVchr") if "Petty cash float" in row]
    assert len(listed) == 1  # the default of two lines, listed once
    page = row_click(admin, page, "RGDefVchr", listed[0])
    assert values(page, "TXT_VD_DR_AMT") == ["75.00", "0.00"] and values(page, "TXT_VD_CR_AMT") == ["0.00", "75.00"]
    page = click(admin, page, "Top_Save")
    number = re.search(r"Vocuher# is (\d+)", " ".join(alerts(page))).group(1)
    assert sql("SELECT VD_ACC_CODE, VD_COSTCNTR_CODE, VD_DR_AMT, VD_CR_AMT FROM GL_VCHRDETAIL WHERE VD_VCHR_TYPE = 'JV' AND VD_VCHR_NO = '%s' "
               "ORDER BY VD_TRANS_NO" % number) == [["9101", "88001", "75.0000", "0.0000"], ["9102", "88001", "0.0000", "75.0000"]]


def test_journal_voucher_saved_as_default_keeps_no_line_when_a_later_line_is_not_stored(admin):
    sql("DELETE FROM GL_DFLTACCVCHR")
    page = add_row(admin, line(admin, admin.get(NEW), 0, "Test Bank", "60", "0"))
    page = line(admin, page, 1, "Petty Cash", "0", "60")
    # the second line's narration, longer than a default line keeps, is typed and a tab clicked
    narration = "ctl00$ContentPlaceHolder1$glVchDetail$ctl03$TXT_VD_DESC"
    page = admin.post(page, {"__EVENTARGUMENT": "0", narration: "Float handed back by the cashier " * 7}, target=page.name_of("RadTabStrip2"))
    page = click(admin, page, "btnOkayAuto", txtNarration="Float top-up", txtDefVchrType="Petty cash float")
    assert sql("SELECT COUNT(*) FROM GL_DFLTACCVCHR") == [["0"]]
    assert any("Voucher Not Saved" in a for a in alerts(page)) and "Saved Successfully" not in page.text


# 39. Browse the vouchers of a type

def test_voucher_list_verifies_and_unverifies_the_vouchers_of_a_type(admin):
    page = admin.get("GL/IVoucherList.aspx?MnuCode=010301")
    assert "Journal Voucher" in page.text and "Rent 1" not in page.text
    journal = next(index for index, row in grid_rows(page, "grd_vchrLst") if re.search(r">\s*JV\s*<", row))
    page = row_click(admin, page, "grd_vchrLst", journal)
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


def test_voucher_list_deletes_an_unposted_voucher_and_keeps_its_copy_as_deleted(admin):
    page = admin.get("GL/IVoucherList.aspx?MnuCode=010301")
    page = row_click(admin, page, "grd_vchrLst", next(i for i, row in grid_rows(page, "grd_vchrLst") if re.search(r">\s*JV\s*<", row)))
    page = row_click(admin, page, "grd_Vchrs", next(i for i, row in grid_rows(page, "grd_Vchrs") if "Rent 2" in row))
    page = click(admin, page, "Top_Delete")
    assert "Are You Sure You Want To Delete?" in page.text
    assert "Voucher is posted or verified. You cannot delete this voucher." in alerts(click(admin, page, "Top_Delete_Yes"))
    assert sql("SELECT COUNT(*) FROM GL_VCHRMASTER WHERE VM_VCHR_TYPE = 'JV' AND VM_NO = '2'") == [["1"]]
    page = row_click(admin, page, "grd_Vchrs", next(i for i, row in grid_rows(page, "grd_Vchrs") if "Office supplies" in row))
    page = click(admin, click(admin, page, "Top_Delete"), "Top_Delete_Yes")
    assert "Delete Successfully" in alerts(page)
    assert "Office supplies" not in page.text[page.text.index("grd_Vchrs"):]
    assert sql("SELECT COUNT(*) FROM GL_VCHRMASTER WHERE VM_VCHR_TYPE = 'JV' AND VM_NO = '3'") == [["0"]]
    assert sql("SELECT COUNT(*) FROM GL_VCHRDETAIL WHERE VD_VCHR_TYPE = 'JV' AND VD_VCHR_NO = '3'") == [["0"]]
    serial = sql("SELECT DVM_SERNO, DVM_YEAR, DVM_PER, DVM_DESC FROM GL_DELVCHRMST WHERE DVM_VCHR_TYPE = 'JV' AND DVM_NO = '3'")
    assert [r[1:] for r in serial] == [["2026", "1", "Office supplies"]]
    assert sql("SELECT DVD_TRANS_NO, DVD_ACC_CODE, DVD_DR_AMT, DVD_CR_AMT FROM GL_DELVCHRDTL WHERE DVD_SERNO = %s ORDER BY DVD_TRANS_NO" % serial[0][0]) == [
        ["1", "9101", "250.0000", "0.0000"], ["2", "9102", "0.0000", "250.0000"]]


# 76. Deleted vouchers

def test_list_of_deleted_vouchers_prints_the_lines_of_the_deleted_vouchers_of_a_type(admin):
    page = admin.get("GL/ListOfDeletedVchr.aspx?MnuCode=010627")
    refused = unticked(admin, page, "btnPdf", *[n for n, kind, _, _ in page.fields if kind == "checkbox" and "ddl_Currency11" in n])
    assert "Atleast one currency must be selected" in refused.text and "showAlert(" not in refused.text
    types = dict((re.search(r"<td>([^<]*)</td>", row).group(1), str(i)) for i, row in grid_rows(page, "VchrTypeGrid"))
    text = report(admin, click(admin, page, "btnPdf", VchrTypeGrid=types["JV"]))
    assert "ListOfDeletedVchr" in text and "RptDeletedVchr" in text and "Voucher Type : JV" in text
    assert re.findall(r"\bJV\s+2026\s+1\s+3\s+\S+\s+Office supplies\s.*?\bJV\s+3\s+1\s+(\d)\s+(\d+)\s+[\w ]+?\s+88001\s+Voucher Office\s+0001\s+([\d.]+)\s+([\d.]+)", text) == [
        ("1", "9101", "250.0000", "0.0000"), ("2", "9102", "0.0000", "250.0000")]
    page = click(admin, page, "btnPdf", VchrTypeGrid=types["CPV"])
    assert "No record found" in page.text and "showAlert(" not in page.text


def test_list_of_deleted_vouchers_of_a_period_range_prints_the_vouchers_of_those_periods(admin):
    page = admin.get("GL/ListOfDeletedVchr.aspx?MnuCode=010627")
    types = dict((re.search(r"<td>([^<]*)</td>", row).group(1), str(i)) for i, row in grid_rows(page, "VchrTypeGrid"))
    page = admin.post(page, {page.name_of("CBPeriodRange"): "on"}, target=page.name_of("CBPeriodRange"))
    text = report(admin, click(admin, page, "btnPdf", VchrTypeGrid=types["JV"], ddl_PerFrom="1", ddl_PerTo="1"))
    assert "Office supplies" in text


def test_list_of_deleted_vouchers_takes_all_currencies_again_after_one(admin):
    page = admin.get("GL/ListOfDeletedVchr.aspx?MnuCode=010627")
    page = admin.post(page, {page.name_of("ddl_Currency"): "0001"}, target=page.name_of("ddl_Currency"))
    page = admin.post(page, {page.name_of("ddl_Currency"): "--All Currencies--"}, target=page.name_of("ddl_Currency"))
    assert page.status == 200 and page.form_values()[page.name_of("ddl_Currency")] == "--All Currencies--"


def grid_rows(page, grid):
    """The rows of a grid (from its selection field on), each as (data-index, row html)."""
    table = page.text[page.text.index('name="%s"' % page.name_of(grid)):]
    return [(int(m.group(1)), m.group(0)) for m in re.finditer(r'<tr[^>]*data-index="(\d+)"[^>]*>.*?</tr>', table, re.S)]


# 43. Verify and unverify vouchers

def test_verification_verifies_the_checked_vouchers_and_takes_it_off_again(admin):
    page = admin.get("Process/Voucher_Verification.aspx?MnuCode=010401")
    assert "Rent 2" not in page.text
    row = next(row for _, row in grid_rows(page, "grd_vchrLst") if "Rent 1" in row)
    box = re.search(r'name="([^"]*\$select)"', row).group(1)
    page = admin.post(page, {box: "on"}, button=page.name_of("Top_Verify"))
    assert "Voucher Verified Successfully" in alerts(page)
    assert sql("SELECT VM_VERIFIED FROM GL_VCHRMASTER WHERE VM_VCHR_TYPE = 'JV' AND VM_NO = '1'") == [["1"]]
    page = admin.post(page, {page.name_of("verified"): "verifiy"}, target=page.name_of("verified").replace("verified", "verifiy"))
    assert "Rent 1" in page.text
    row = next(row for _, row in grid_rows(page, "grd_vchrLst") if "Rent 1" in row)
    box = re.search(r'name="([^"]*\$select)"', row).group(1)
    page = admin.post(page, {box: "on"}, button=page.name_of("Top_unVerify"))
    assert "Voucher Unverified Successfully" in alerts(page)
    assert sql("SELECT VM_VERIFIED, VD_VERIFIED FROM GL_VCHRMASTER JOIN GL_VCHRDETAIL ON VD_VCHR_TYPE = VM_VCHR_TYPE AND VD_VCHR_NO = VM_NO "
               "WHERE VM_VCHR_TYPE = 'JV' AND VM_NO = '1' AND VD_TRANS_NO = 1") == [["0", "0"]]


def test_verification_leaves_a_voucher_ticked_and_unticked_again_unverified(admin):
    page = admin.get("Process/Voucher_Verification.aspx?MnuCode=010401")
    grid = page.name_of("grd_vchrLst")
    index, row = next((i, row) for i, row in grid_rows(page, "grd_vchrLst") if "Rent 1" in row)
    box = re.search(r'name="([^"]*\$select)"', row).group(1)
    page = admin.post(page, {box: "on", grid: str(index), "__EVENTARGUMENT": "RowClick:%d" % index}, target=grid)
    page = unticked(admin, page, "Top_Verify", box)
    assert sql("SELECT VM_VERIFIED FROM GL_VCHRMASTER WHERE VM_VCHR_TYPE = 'JV' AND VM_NO = '1'") == [["0"]]
    # The header box ticks every voucher and unticking it takes them all off again.
    header = page.name_of("CheckBox1")
    page = admin.post(page, {header: "on"}, target=header)
    values = dict(page.form_values(), __EVENTTARGET=header, __EVENTARGUMENT="")
    del values[header]
    page = admin.open(page.url, urllib.parse.urlencode(values).encode(), {"Content-Type": "application/x-www-form-urlencoded"})
    page = click(admin, page, "Top_Verify")
    assert page.status == 200 and sql("SELECT VM_VERIFIED FROM GL_VCHRMASTER WHERE VM_VCHR_TYPE = 'JV' AND VM_NO = '1'") == [["0"]]


# 44. Post vouchers

def test_posting_posts_the_selected_vouchers_of_a_type(admin):
    page = admin.get("Process/Voucher_Post.aspx?MnuCode=010402")
    index = next(i for i, row in grid_rows(page, "RadGrid3") if ">JV<" in row)
    page = admin.post(page, {page.name_of("RadGrid3"): str(index), "__EVENTARGUMENT": "RowClick:%d" % index,
                             page.name_of("VT_CODE_HIDDEN_FILED"): "JV"}, target=page.name_of("RadGrid3"))
    assert "Rent 1" in page.text and "Rent 2" not in page.text
    page = click(admin, page, "Top_Post")
    assert "Row(s) selection required" in alerts(page)
    index = next(i for i, row in grid_rows(page, "RadGrid1") if "Rent 1" in row)
    page = admin.post(page, {page.name_of("RadGrid1"): str(index)}, button=page.name_of("Top_Post"))
    assert "Record is posted sucessfully " in alerts(page)
    assert "Rent 1" not in page.text
    assert sql("SELECT VM_PST_TAG, VM_POSTEDBY FROM GL_VCHRMASTER WHERE VM_VCHR_TYPE = 'JV' AND VM_NO = '1'") == [["1", "admin"]]
    assert sql("SELECT DISTINCT VD_PST_TAG FROM GL_VCHRDETAIL WHERE VD_VCHR_TYPE = 'JV' AND VD_VCHR_NO = '1'") == [["1"]]


# 42. Copy a voucher

def test_copy_gives_the_voucher_the_next_number_of_its_new_type(admin):
    page = admin.get("GL/ICopyVoucher.aspx?MnuCode=010403")
    index = next(i for i, row in grid_rows(page, "grd_vchrLst") if ">JV<" in row)
    page = row_click(admin, page, "grd_vchrLst", index)
    assert "Rent 2" in page.text
    page = admin.post(page, button=page.name_of("btn_copy"))
    assert "No Voucher Selected For Copying" in page.text
    index = next(i for i, row in grid_rows(page, "grd_Vchrs") if "Rent 2" in row)
    page = admin.post(page, {page.name_of("grd_Vchrs"): str(index)}, button=page.name_of("btn_copy"))
    page = admin.post(page, {page.name_of("ddlVchr_typ"): "CPV"}, target=page.name_of("ddlVchr_typ"))
    for _ in range(2):
        page = admin.post(page, {page.name_of("grd_Vchrs"): str(index), page.name_of("ddl_Period"): "1"}, button=page.name_of("btnOkay"))
        assert "Voucher Copied Successfully" in page.text
    assert sql("SELECT VM_NO, VM_DESC, VM_PST_TAG, VM_VERIFIED FROM GL_VCHRMASTER WHERE VM_VCHR_TYPE = 'CPV' ORDER BY VM_NO") == [
        ["1", "Rent 2", "0", "0"], ["2", "Rent 2", "0", "0"]]
    assert sql("SELECT VD_VCHR_NO, VD_TRANS_NO, VD_ACC_CODE, VD_DR_AMT, VD_CR_AMT FROM GL_VCHRDETAIL WHERE VD_VCHR_TYPE = 'CPV' AND VD_VCHR_NO = '2' ORDER BY VD_TRANS_NO") == \
        sql("SELECT '2', VD_TRANS_NO, VD_ACC_CODE, VD_DR_AMT, VD_CR_AMT FROM GL_VCHRDETAIL WHERE VD_VCHR_TYPE = 'JV' AND VD_VCHR_NO = '2' ORDER BY VD_TRANS_NO")


def test_copies_into_a_type_numbered_without_restart_go_on_past_nine(admin):
    code = "N" + uuid.uuid4().hex[:3].upper()
    page = click(admin, admin.get("GL/IVoucherType.aspx?MnuCode=010114"), "Top_New")
    form = {page.name_of(k): v for k, v in dict(txtID=code, txtCode=code, txtDescription="Running " + code, ddlCurrency="0001", chkActive="on", chkAutoGen="on").items()}
    form[next(n for n, kind, v, _ in page.fields if kind == "radio" and v == "rdoNever")] = "rdoNever"
    admin.post(page, form, button=page.name_of("Top_Save"))
    try:
        page = admin.get("GL/ICopyVoucher.aspx?MnuCode=010403")
        page = row_click(admin, page, "grd_vchrLst", next(i for i, row in grid_rows(page, "grd_vchrLst") if ">JV<" in row))
        index = next(i for i, row in grid_rows(page, "grd_Vchrs") if "Rent 2" in row)
        page = admin.post(page, {page.name_of("grd_Vchrs"): str(index)}, button=page.name_of("btn_copy"))
        page = admin.post(page, {page.name_of("ddlVchr_typ"): code}, target=page.name_of("ddlVchr_typ"))
        for _ in range(11):
            page = admin.post(page, {page.name_of("grd_Vchrs"): str(index), page.name_of("ddl_Period"): "1"}, button=page.name_of("btnOkay"))
            assert "Voucher Copied Successfully" in page.text
        assert sql("SELECT MAX(VM_NO + 0) FROM GL_VCHRMASTER WHERE VM_VCHR_TYPE = '%s'" % code) == [["11"]]
    finally:
        sql("DELETE FROM GL_VCHRDETAIL WHERE VD_VCHR_TYPE = '{0}'; DELETE FROM GL_VCHRMASTER WHERE VM_VCHR_TYPE = '{0}'; "
            "DELETE FROM GL_VCHRTYPEUSER WHERE VTU_CODE = '{0}'; DELETE FROM GL_VCHRTYPE WHERE VT_CODE = '{0}'".format(code))


# 45. Explore and print vouchers

def test_explorer_shows_a_vouchers_lines_and_prints_them(admin):
    page = admin.get("GL/VoucherExplorer.aspx?MnuCode=010504")
    assert page.status == 200, re.sub(r"<[^>]+>", " ", page.text[page.text.find("<body"):])[:3000]
    index = next(i for i, row in grid_rows(page, "grd_vchrLst") if ">JV<" in row)
    page = row_click(admin, page, "grd_vchrLst", index)
    page = admin.post(page, {page.name_of("VerifyLvlList"): "-1"}, target=page.name_of("VerifyLvlList"))
    index = next(i for i, row in grid_rows(page, "grd_Vchrs") if "Rent 2" in row)
    page = row_click(admin, page, "grd_Vchrs", index)
    lines = page.text[page.text.index("gl_vchrDetail"):]
    assert "Test Bank" in lines and "Petty Cash" in lines
    values = dict((n, v) for n, _, v, _ in page.fields)
    assert [float(values[page.name_of(box)]) for box in ("debit", "credit", "difference")] == [100, 100, 0]
    page = admin.post(page, {page.name_of("CurrCheckBox"): "on"}, target=page.name_of("CurrCheckBox"))
    page = click(admin, page, "Printbutton", **{"CurrencyList$0": "As Entered by User"})
    key = re.search(r"showAlert\('([^']+)'\)", page.text)
    assert key, re.sub(r"<[^>]+>", " ", page.text[page.text.find("<body"):])[:3000]
    report = html.unescape(admin.get("ReportViewer.aspx?key=" + key.group(1)).text)
    assert "Rent 2" in report and "9101" in report and "9102" in report
    assert "Rent 1" not in report


def test_explorer_totals_keep_the_cents_of_the_amounts(admin):
    page = add_row(admin, line(admin, admin.get(NEW), 0, "Test Bank", "12.75", "0"))
    page = line(admin, page, 1, "Petty Cash", "0", "12.75")
    assert any("Vocuher# is" in a for a in alerts(click(admin, page, "Top_Save", txtNarration="Postage stamps")))
    page = admin.get("GL/VoucherExplorer.aspx?MnuCode=010504")
    page = row_click(admin, page, "grd_vchrLst", next(i for i, row in grid_rows(page, "grd_vchrLst") if ">JV<" in row))
    page = admin.post(page, {page.name_of("VerifyLvlList"): "-1"}, target=page.name_of("VerifyLvlList"))
    page = row_click(admin, page, "grd_Vchrs", next(i for i, row in grid_rows(page, "grd_Vchrs") if "Postage stamps" in row))
    values = dict((n, v) for n, _, v, _ in page.fields)
    assert [float(values[page.name_of(box)]) for box in ("debit", "credit", "difference")] == [12.75, 12.75, 0]


# 47. Generate recurring vouchers

def test_recurring_process_writes_each_entrys_voucher_in_the_active_period_reversed_when_asked(admin):
    before = [r[0] for r in sql("SELECT VM_NO FROM GL_VCHRMASTER WHERE VM_VCHR_TYPE = 'JV'")]
    page = admin.get("Process/RecurringEntrySetup.aspx?MnuCode=010405")
    page = admin.post(page, {page.name_of("ddlVchType"): "JV"}, target=page.name_of("ddlVchType"))
    picked = ",".join(str(next(i for i, row in grid_rows(page, "grd_Vchrs") if re.search(r">\s*%s\s*<" % no, row))) for no in ("1", "2"))
    page = admin.post(page, {page.name_of("grd_Vchrs"): picked}, button=page.name_of("NextBtn"))
    # Voucher 1 recurs as it is, voucher 2 (reverse ticked, as Next adds it) reversed.
    added = page.text[page.text.index("RecGrid"):]
    normal = re.search(r'>\s*1\s*<.*?name="([^"]*CBReverse)"', added, re.S).group(1)
    unticked(admin, page, "Top_Save", normal)
    try:
        assert sql("SELECT REC_VCHRNO, REC_REVERSE FROM GL_RECURRINGENT WHERE REC_VCHR_TYPE = 'JV' ORDER BY REC_VCHRNO") == [["1", "0"], ["2", "1"]]
        page = admin.get("Process/Recrrument_Process.aspx?MnuCode=010407")
        assert "Recurring Process Completed" in alerts(click(admin, page, "Top_Process"))
        made = sql("SELECT VM_NO, VM_YEAR, VM_PER, DATE(VM_DT), VM_DESC, VM_PST_TAG, VM_VERIFIED FROM GL_VCHRMASTER WHERE VM_VCHR_TYPE = 'JV' AND VM_NO NOT IN (%s) "
                   "ORDER BY VM_NO + 0" % ",".join("'%s'" % n for n in before))
        source = dict(sql("SELECT VM_NO, VM_DESC FROM GL_VCHRMASTER WHERE VM_VCHR_TYPE = 'JV' AND VM_NO IN ('1', '2')"))
        assert [m[1:] for m in made] == [["2026", "1", "2026-07-01", source["1"], "0", "0"], ["2026", "1", "2026-07-01", source["2"], "0", "0"]]
        assert int(made[0][0]) == max(int(n) for n in before) + 1 and int(made[1][0]) == int(made[0][0]) + 1
        lines = "SELECT VD_TRANS_NO, VD_ACC_CODE, VD_COSTCNTR_CODE, %s, %s, VD_PST_TAG FROM GL_VCHRDETAIL WHERE VD_VCHR_TYPE = 'JV' AND VD_VCHR_NO = '%s' ORDER BY VD_TRANS_NO"
        assert sql(lines % ("VD_DR_AMT", "VD_CR_AMT", made[0][0])) == [r[:5] + ["0"] for r in sql(lines % ("VD_DR_AMT", "VD_CR_AMT", "1"))]
        assert sql(lines % ("VD_DR_AMT", "VD_CR_REPCURR1", made[1][0])) == [r[:5] + ["0"] for r in sql(lines % ("VD_CR_AMT", "VD_DR_REPCURR1", "2"))]
        assert sql(lines % ("VD_DR_AMT", "VD_CR_AMT", made[1][0]))[0][3:5] == ["0.0000", "100.0000"]
    finally:
        sql("DELETE FROM GL_RECURRINGENT WHERE REC_VCHR_TYPE = 'JV'")


def test_recurring_process_refuses_an_entry_of_a_manually_numbered_type_without_a_number(admin):
    sql("INSERT IGNORE INTO GL_VCHRTYPE (VT_CO_CODE, VT_CODE, VT_TITLE, VT_SHORT_NAME, VT_SYSTYPE, VT_ACTIVE, VT_SITE_CODE, VT_AUTO_NO, VT_INIT_AT_PER_END) "
        "VALUES ('0001', 'RJV', 'Recurring Journal', 'RJV', '1', '1', '0001', '0', '1')")
    sql("INSERT INTO GL_RECURRINGENT (REC_CO_CODE, REC_SITE_CODE, REC_VCHR_TYPE, REC_YEAR, REC_PERIOD, REC_VCHRNO, REC_STARTYEAR, REC_STARTPERIOD, "
        "REC_PERIOD_DAY, REC_REVERSE, REC_RECURRENCE, REC_PROCESSED, REC_ACTIVE) VALUES ('0001', '0001', 'RJV', '2026', 1, '', '2026', 1, 5, '0', '1', '0', '1')")
    try:
        page = admin.get("Process/Recrrument_Process.aspx?MnuCode=010407")
        assert ">RJV<" in page.text
        assert "Voucher number is not mentioned" in alerts(click(admin, page, "Top_Process"))
    finally:
        sql("DELETE FROM GL_RECURRINGENT WHERE REC_VCHR_TYPE = 'RJV'")
    page = admin.get("Process/Recrrument_Process.aspx?MnuCode=010407")
    assert "There is no record for process" in alerts(click(admin, page, "Top_Process"))


# 38. A journal voucher in a second currency

@pytest.fixture
def dollar(admin):
    """A second currency, the dollar (0002, reporting currency 2), and the period rates of the
    rupee (1, 0.0035) and the dollar (280, 1), entered on the currency screen."""
    second_currency(admin, "0002", "Dollar", 2, {"0001": ["1", "0.0035"], "0002": ["280", "1"]})
    yield
    sql("DELETE FROM GL_CURRPERIODWISE WHERE CP_CURR_CODE IN ('0001', '0002'); DELETE FROM GL_CURRRATE WHERE CR_CODE = '0002'")


def test_journal_voucher_lines_carry_their_amounts_in_both_reporting_currencies(admin, dollar):
    for currency, amount, narration in (("0002", "100", "Dollar fees"), ("0001", "5000", "Rupee fees")):
        page = admin.get("GL/IVoucherEntry.aspx?MnuCode=010301&VchrType=JV&title=Journal%20Voucher&case=N")
        box = "ctl00$ContentPlaceHolder1$glVchDetail$ctl02$rdpVD_CURR_CODE"
        page = add_row(admin, line(admin, admin.post(page, {box: currency}, target=box), 0, "Test Bank", amount, "0"))
        page = line(admin, page, 1, "Petty Cash", "0", amount)
        page = admin.post(page, {"__EVENTARGUMENT": "2"}, target=page.name_of("RadTabStrip2"))  # the reporting amounts of currency 2
        assert alerts(click(admin, page, "Top_Save", txtNarration=narration))[0].startswith("Voucher Saved Successfully")
    # $100 at 280 and Rs 5,000 at 0.0035: each line in rupees and in dollars, so both vouchers balance
    assert sql("SELECT VM_DESC, VD_DR_REPCURR1, VD_CR_REPCURR1, VD_DR_REPCURR2, VD_CR_REPCURR2 FROM GL_VCHRDETAIL JOIN GL_VCHRMASTER ON VM_VCHR_TYPE = VD_VCHR_TYPE "
               "AND VM_NO = VD_VCHR_NO WHERE VM_DESC LIKE '% fees' ORDER BY VM_DESC, VD_TRANS_NO") == [
        ["Dollar fees", "28000.0000", "0.0000", "100.0000", "0.0000"], ["Dollar fees", "0.0000", "28000.0000", "0.0000", "100.0000"],
        ["Rupee fees", "5000.0000", "0.0000", "17.5000", "0.0000"], ["Rupee fees", "0.0000", "5000.0000", "0.0000", "17.5000"]]


def test_journal_voucher_opens_and_takes_lines_in_a_currency_with_a_lettered_code(admin):
    second_currency(admin, "USD", "US Dollar", 2, {"0001": ["1", "0.0035"], "USD": ["280", "1"]})
    try:
        page = admin.get("GL/IVoucherEntry.aspx?MnuCode=010301&VchrType=JV&title=Journal%20Voucher&case=N")
        assert page.status == 200
        box = "ctl00$ContentPlaceHolder1$glVchDetail$ctl02$rdpVD_CURR_CODE"
        page = add_row(admin, admin.post(page, {box: "USD"}, target=box))
        assert page.status == 200 and values(page, "rdpVD_CURR_CODE") == ["USD", "USD"]
    finally:
        sql("DELETE FROM GL_CURRPERIODWISE WHERE CP_CURR_CODE IN ('0001', 'USD'); DELETE FROM GL_CURRRATE WHERE CR_CODE = 'USD'")
