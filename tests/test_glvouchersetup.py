"""More GL setup: voucher types, withholding-tax types, payment sections, certificate texts,
GL customers and suppliers, closed dates, opening outstanding bills and cheques, the budget and
recurring entries, each through its menu screen."""
import html
import random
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
    """The text of the screen's message label."""
    m = re.search(r'id="[^"]*lblMessage"[^>]*>(.*?)</span>', page.text, re.S)
    return html.unescape(m.group(1)).strip() if m else ""


def click(browser, page, button, **values):
    """Posts the form with the given control values by clicking a button (a TopControl one too)."""
    return browser.post(page, {page.name_of(k): v for k, v in values.items()}, button=page.name_of(button))


def report(browser, page):
    """The report viewer's page for the report the print button hands to showAlert."""
    m = re.search(r"showAlert\('([^']+)'\)", page.text)
    assert m, "no report was opened"
    return html.unescape(browser.get("ReportViewer.aspx?key=" + m.group(1)).text)


def unique(prefix, width=4):
    return prefix + str(random.randint(0, 10 ** (width - len(prefix)) - 1)).zfill(width - len(prefix))


@pytest.fixture(scope="module", autouse=True)
def bank_account():
    """The bank account 91-01 (under group 91) that the opening items and the budget use."""
    sql("INSERT IGNORE INTO GL_CHARTOFACC (CA_CO_CODE, CA_SITE_CODE, CA_ACC_CODE, CA_ACC_CODE_MASK, CA_TITLE, CA_TYPE, CA_LVL, CA_ACCOUNT_TYPE, CA_ACTIVE_TAG) "
        "VALUES ('0001', '0001', '91', '91', 'Banks', '1', 1, '3', '1'), ('0001', '0001', '9101', '91-01', 'Test Bank', '2', 2, '3', '1')")


@pytest.fixture(scope="module")
def admin():
    browser = Browser()
    page = sign_in(browser, "admin", "admin123")
    assert page.url.endswith("/ISHerp_GL.aspx"), page.url
    return browser


# 30. Payment sections

def test_payment_sections_are_added_and_checked(admin):
    codes = [unique("P"), unique("Q")]
    page = admin.get("GL/IPaymentSection.aspx?MnuCode=010124")
    for code in codes:
        page = click(admin, page, "Top_New")
        page = click(admin, page, "Top_Save", txtCode=code, txtSection="Section " + code, txtDescription="Services",
                     txtPaymentSectionCode="153(1)(b)", txtNature="Services", chkActive="on")
        assert message(page) == "Record Saved Successfully"
    assert sql("SELECT PSC_NAME, PSC_ACTIVE, PSC_CREATEDBY FROM GL_PAYSECTION WHERE PSC_CODE = '%s'" % codes[0]) == [["Section " + codes[0], "1", "admin"]]
    page = click(admin, page, "Filter_PSC_CODE", FilterTextBox_PSC_CODE=codes[0])
    page = admin.post(page, {page.name_of("RadGrid1"): row_index(page, codes[0]), page.name_of("CodeValue"): codes[0]}, button=page.name_of("Top_Edit"))
    page = click(admin, page, "Top_Save", txtNature="Goods")
    assert message(page) == "Record Updated Successfully"
    assert sql("SELECT PSC_PAY_NATURE, PSC_MODIFIEDBY FROM GL_PAYSECTION WHERE PSC_CODE = '%s'" % codes[0]) == [["Goods", "admin"]]
    page = click(admin, page, "Top_New")
    page = click(admin, page, "Top_Save", txtCode=codes[0], txtSection="Again", txtDescription="x",
                 txtPaymentSectionCode="1", txtNature="x")
    assert message(page) == "Cannot save duplicate records, try save again"
    page = admin.get("GL/IPaymentSection.aspx?MnuCode=010124")
    page = click(admin, page, "Top_New")
    page = click(admin, page, "Top_Save", txtCode=unique("R"), txtSection="", txtDescription="x",
                 txtPaymentSectionCode="1", txtNature="x")
    assert message(page) == "Section cannot be empty"
    assert "Section " + codes[1] in report(admin, click(admin, page, "btnPdf"))


# 29. Withholding-tax types

def test_withholding_tax_types_get_next_codes_and_need_a_description(admin):
    section = unique("W")
    sql("INSERT INTO GL_PAYSECTION (PSC_CO_CODE, PSC_CODE, PSC_NAME, PSC_ACTIVE) VALUES ('0001', '%s', 'Goods', '1')" % section)
    page = admin.get("GL/IWithHoldingTax.aspx?MnuCode=010115")
    saved = []
    for rate in ("4.5", "6"):
        page = click(admin, page, "Top_New")
        code = re.search(r'value="(\d+)"[^>]*name="[^"]*txtCode"|name="[^"]*txtCode"[^>]*value="(\d+)"', page.text)
        saved.append(code.group(1) or code.group(2))
        page = click(admin, page, "Top_Save", txtDescription="Goods " + rate, txtRate=rate, txtLimit="50000",
                     ddlSecDes=section, chkActive="on")
        assert message(page) == "Record Saved Successfully"
    assert int(saved[1]) == int(saved[0]) + 1
    assert sql("SELECT ST_SECTION, ST_WHT_RATE FROM GL_SUPPTYPE WHERE ST_CODE = '%s'" % saved[1]) == [[section, "6.0000"]]
    page = click(admin, page, "Top_New")
    page = click(admin, page, "Top_Save", txtDescription="", txtRate="1", txtLimit="1", ddlSecDes=section)
    assert message(page) == "Description cannot be empty"
    assert "Goods 6" in report(admin, click(admin, page, "btnPdf"))
    supplier = unique("77", 6)
    sql("INSERT INTO GL_SUPPLIER (SUP_CO_CODE, SUP_CODE, SUP_GL_CODE, SUP_WHTTYPE) VALUES ('0001', '%s', '%s', '%s')" % (supplier, supplier, saved[0]))
    try:
        for code, expected in ((saved[0], "This withholding tax can not be deleted because child reference exist"),
                               (saved[1], "Record Deleted Successfully")):
            # the list opened afresh, the type's row clicked (its script keeps the row's code)
            page = admin.get("GL/IWithHoldingTax.aspx?MnuCode=010115")
            page = click(admin, page, "Top_Delete", CodeValue=code)
            page = click(admin, page, "Top_Delete_Yes", CodeValue=code)
            assert message(page) == expected
    finally:
        sql("DELETE FROM GL_SUPPLIER WHERE SUP_CODE = '%s'" % supplier)
    assert sql("SELECT COUNT(*) FROM GL_SUPPTYPE WHERE ST_CODE IN ('%s', '%s')" % tuple(saved)) == [["1"]]
    page = admin.get("GL/IPaymentSection.aspx?MnuCode=010124")
    # the section's row clicked: the row is selected and its script keeps the row's code
    picked = {page.name_of("RadGrid1"): row_index(page, section), page.name_of("CodeValue"): section}
    page = admin.post(page, picked, button=page.name_of("Top_Delete"))
    page = admin.post(page, picked, button=page.name_of("Top_Delete_Yes"))
    assert message(page) == "Payment section is in use and cannot be deleted"


# 31. Certificate texts

def test_certificate_text_is_shown_when_picked(admin):
    page = admin.get("GL/TaxCertificate.aspx?MnuCode=010126")
    grid = page.name_of("grd_dOC")
    page = admin.post(page, {"__EVENTARGUMENT": "RowClick:0", grid: "0"}, target=grid)
    first = sql("SELECT DO_TEXT FROM GL_TAXCERTTEXT ORDER BY DO_SER_NO LIMIT 1")[0][0]
    assert first in html.unescape(page.text)


# 33. Closed dates

def test_closed_dates_are_added_for_a_range_locked_and_kept(admin):
    year, month = random.randint(2040, 2098), random.randint(10, 12)
    page = admin.get("Process/ClosedDates.aspx?MnuCode=010207")
    page = admin.post(page, None, button=page.name_of("Insert"))
    assert message(page) == "Please select Date!"
    page = admin.get("Process/ClosedDates.aspx?MnuCode=010207")
    page = admin.post(page, {page.name_of("FromDate$dateInput"): "%d-%d-03" % (year, month),
                             page.name_of("ToDate$dateInput"): "%d-%d-05" % (year, month)}, button=page.name_of("Insert"))
    page = click(admin, page, "Top_Save")
    assert message(page) == "Saved"
    dates = "CD_DATE BETWEEN '%d-%d-03' AND '%d-%d-05'" % (year, month, year, month)
    assert sql("SELECT COUNT(*) FROM GL_CLOSEDDT WHERE " + dates) == [["3"]]
    page = click(admin, page, "Top_Edit")
    pickers = [(name, value) for name, _, value, _ in page.fields if name.endswith("$Datepicker$dateInput")]
    shown = [value for _, value in pickers]
    index = shown.index("%02d/03/%d" % (month, year)) if "%02d/03/%d" % (month, year) in shown else shown.index("03/%02d/%d" % (month, year))
    lock = pickers[index][0].replace("$Datepicker$dateInput", "$CBLock")
    page = admin.post(page, {lock: "on"}, target=lock)
    page = click(admin, page, "Top_Save")
    assert sql("SELECT CD_LOCK FROM GL_CLOSEDDT WHERE CD_DATE = '%d-%d-03'" % (year, month)) == [["1"]]
    grid = page.name_of("CloseDateGrid")
    admin.post(page, {grid: str(index)}, button=page.name_of("Top_Delete"))
    assert sql("SELECT COUNT(*) FROM GL_CLOSEDDT WHERE CD_DATE = '%d-%d-03'" % (year, month)) == [["1"]]
    printed = report(admin, click(admin, page, "Print", RBLock="0"))
    assert "04/%02d/%d" % (month, year) in printed or "%02d/04/%d" % (month, year) in printed
    assert "03/%02d/%d" % (month, year) not in printed and "%02d/03/%d" % (month, year) not in printed


def test_closed_dates_lock_after_an_overlapping_range_goes_to_its_own_date(admin):
    year = random.randint(2040, 2098)
    page = admin.get("Process/ClosedDates.aspx?MnuCode=010207")
    for first, last in (3, 4), (4, 6):
        page = click(admin, page, "Insert", **{"FromDate$dateInput": "%d-06-%02d" % (year, first), "ToDate$dateInput": "%d-06-%02d" % (year, last)})
    lock = [name for name, _, _, _ in page.fields if name.endswith("$CBLock")][-1]
    click(admin, admin.post(page, {lock: "on"}, target=lock), "Top_Save")
    assert sql("SELECT DAY(CD_DATE), CD_LOCK FROM GL_CLOSEDDT WHERE CD_DATE BETWEEN '%d-06-01' AND '%d-06-30' ORDER BY CD_DATE"
               % (year, year)) == [["3", "0"], ["4", "0"], ["5", "0"], ["6", "1"]]


def test_closed_dates_delete_without_a_selected_row_asks_for_one(admin):
    page = admin.get("Process/ClosedDates.aspx?MnuCode=010207")
    page = click(admin, page, "Top_Delete")
    assert message(click(admin, page, "Top_Delete_Yes")) == "Select a row to delete."


# 28. Voucher types

def field(page, suffix):
    """The posted name of the first control whose name ends with suffix."""
    return [name for name, _, _, _ in page.fields if name.endswith(suffix)][0]


def new_voucher_type(admin, code, title, protect=None):
    page = admin.get("GL/IVoucherType.aspx?MnuCode=010114")
    page = click(admin, page, "Top_New")
    if protect:
        add = page.name_of("lnkAddDateWise")
        page = admin.post(page, {page.name_of("RadTabStrip1"): "1", add + ".x": "1", add + ".y": "1"})
        for picker in ("ChartOfAccountCheckList1$RadGrid1", "ChartOfAccountCheckList3$RadGrid1"):
            # Each list shows a page of accounts: the account is found by its code first.
            page = admin.post(page, {field(page, picker + "$ctl00$Filter$FilterTextBox_CA_ACC_CODE"): protect},
                              button=field(page, picker + "$ctl00$Filter$Filter_CA_ACC_CODE"))
            page = admin.post(page, {"__EVENTTARGET": field(page, picker), "__EVENTARGUMENT": "FireCommand:DoubleClick:" + row_index(page, ">%s<" % protect, field(page, picker))})
        for combo, value in (("rdpPA_PROTEC_ON", "D"), ("rdpPA_PROTEC_LVL", "2")):
            page = admin.post(page, {"__EVENTTARGET": field(page, combo), field(page, combo): value})
        page = admin.post(page, {page.name_of("RadTabStrip1"): "2", add + ".x": "1", add + ".y": "1"})
        for control, value in (("rdpVTU_USRID", "admin"), ("CHKModify", "on")):
            page = admin.post(page, {"__EVENTTARGET": field(page, control), field(page, control): value})
    return click(admin, page, "Top_Save", txtID=code, txtCode=code, txtDescription=title, ddlCurrency="0001", chkActive="on")


def test_voucher_types_are_created_edited_and_deleted(admin):
    account = unique("0", 5)
    sql("INSERT INTO GL_CHARTOFACC (CA_CO_CODE, CA_ACC_CODE, CA_ACC_CODE_MASK, CA_TITLE, CA_TYPE, CA_LVL, CA_ACCOUNT_TYPE, CA_ACTIVE_TAG) "
        "VALUES ('0001', '%s', '%s', 'Protected account', '2', 1, '0', '1')" % (account, account))
    try:
        check_voucher_types(admin, account)
    finally:
        sql("DELETE FROM GL_CHARTOFACC WHERE CA_ACC_CODE = '%s'" % account)


def check_voucher_types(admin, account):
    """Two types (the first with a protected range on account), a duplicate, a missing code, an
    edit, a refused and a done delete, and the print."""
    codes = [unique("V", 3), unique("W", 3)]
    sql("DELETE FROM GL_VCHRTYPE WHERE VT_CODE IN ('%s', '%s')" % tuple(codes))
    page = new_voucher_type(admin, codes[0], "Bank payment " + codes[0], protect=account)
    assert message(page) == "Voucher-Type Created Successfully"
    page = new_voucher_type(admin, codes[1], "Bank receipt " + codes[1])
    assert message(page) == "Voucher-Type Created Successfully"
    assert sql("SELECT VT_TITLE, VT_CURR_CODE, VT_ACTIVE FROM GL_VCHRTYPE WHERE VT_CODE = '%s'" % codes[1]) == [["Bank receipt " + codes[1], "0001", "1"]]
    assert sql("SELECT PA_ACC_CODE, PA_PROTEC_ON, PA_PROTEC_LVL FROM GL_PROTECACC WHERE PA_VCHR_TYPE = '%s'" % codes[0]) == [[account, "D", "2"]]
    assert sql("SELECT VTU_USRID, VTU_ALLOWMODIFY FROM GL_VCHRTYPEUSER WHERE VTU_CODE = '%s' ORDER BY VTU_USRID" % codes[0]) == [["admin", "1"], ["SUPER", "1"]]
    page = new_voucher_type(admin, codes[1], "Again")
    assert message(page) == "Voucher type already exists, Please Select a different voucher type."
    page = new_voucher_type(admin, "", "No code")
    assert message(page) == "Please Enter Voucher type."

    page = admin.get("GL/IVoucherType.aspx?MnuCode=010114")
    page = admin.post(page, {page.name_of("CodeValue"): codes[1]}, button=page.name_of("Top_Edit"))
    page = click(admin, page, "Top_Save", txtDescription="Bank receipt edited")
    assert message(page) == "Updated Successfully"
    assert sql("SELECT VT_TITLE FROM GL_VCHRTYPE WHERE VT_CODE = '%s'" % codes[1]) == [["Bank receipt edited"]]

    sql("INSERT INTO GL_VCHRMASTER (VM_CO_CODE, VM_SITE_CODE, VM_YEAR, VM_PER, VM_VCHR_TYPE, VM_NO) VALUES ('0001', '0001', '2026', 1, '%s', '1')" % codes[1])
    for code, expected in ((codes[1], "This record can not delete, Voucher(s) exisit of this record"),
                           (codes[0], "Voucher-Type Deleted Successfully")):
        page = admin.post(page, {page.name_of("CodeValue"): code}, button=page.name_of("Top_Delete"))
        page = click(admin, page, "Top_Delete_Yes")
        assert message(page) == expected
    sql("DELETE FROM GL_VCHRMASTER WHERE VM_VCHR_TYPE = '%s'" % codes[1])
    assert sql("SELECT COUNT(*) FROM GL_VCHRTYPE WHERE VT_CODE = '%s'" % codes[0]) == [["0"]]
    assert sql("SELECT COUNT(*) FROM GL_PROTECACC WHERE PA_VCHR_TYPE = '%s'" % codes[0]) == [["0"]]
    assert "Bank receipt edited" in report(admin, click(admin, page, "btnPdf"))


def test_voucher_type_new_after_one_with_a_third_verifier_starts_without_it(admin):
    code = unique("T", 3)
    sql("DELETE FROM GL_VCHRTYPE WHERE VT_CODE = '%s'" % code)
    page = click(admin, admin.get("GL/IVoucherType.aspx?MnuCode=010114"), "Top_New")
    page = admin.post(page, {page.name_of("_ChkVerified3By"): "on"}, target=page.name_of("_ChkVerified3By"))
    page = click(admin, page, "Top_Save", txtID=code, txtCode=code, txtDescription="Three verifiers", ddlCurrency="0001", chkActive="on")
    assert message(page) == "Voucher-Type Created Successfully"
    try:
        page = admin.post(page, {page.name_of("CodeValue"): code}, button=page.name_of("Top_View"))
        ticked = lambda page: dict((n, c) for n, _, _, c in page.fields)[page.name_of("_ChkVerified3By")]
        assert ticked(page)
        page = click(admin, click(admin, page, "Top_Undo"), "Top_New")
        assert not ticked(page) and page.name_of("TXTVrf3") in page.disabled()
    finally:
        sql("DELETE FROM GL_VCHRTYPEUSER WHERE VTU_CODE = '%s'; DELETE FROM GL_VCHRTYPE WHERE VT_CODE = '%s'" % (code, code))


def new_type_with_a_user(browser, code):
    """A new voucher type's form with an authority row added on its users tab for admin."""
    sql("DELETE FROM GL_VCHRTYPE WHERE VT_CODE = '%s'" % code)
    page = click(browser, browser.get("GL/IVoucherType.aspx?MnuCode=010114"), "Top_New")
    add = page.name_of("lnkAddDateWise")
    page = browser.post(page, {page.name_of("RadTabStrip1"): "2", add + ".x": "1", add + ".y": "1"})
    return browser.post(page, {"__EVENTTARGET": field(page, "rdpVTU_USRID"), field(page, "rdpVTU_USRID"): "admin"})


def test_voucher_type_refused_for_a_limit_not_a_number_stays_open_to_be_corrected(admin):
    code = unique("L", 3)
    page = new_type_with_a_user(admin, code)
    page = admin.post(page, {"__EVENTTARGET": field(page, "TXT_VTU_ENTLIMIT_AMT"), field(page, "TXT_VTU_ENTLIMIT_AMT"): "Rs 5000"})
    try:
        page = click(admin, page, "Top_Save", txtID=code, txtCode=code, txtDescription="Entry limits", ddlCurrency="0001", chkActive="on")
        assert message(page) == "Entry limit should be a number."
        assert sql("SELECT COUNT(*) FROM GL_VCHRTYPE WHERE VT_CODE = '%s'" % code) == [["0"]]
        # the type stays open to be corrected: the limit is given and it is saved again
        assert any(name.endswith("TXT_VTU_ENTLIMIT_AMT") for name, _, _, _ in page.fields)
        page = admin.post(page, {"__EVENTTARGET": field(page, "TXT_VTU_ENTLIMIT_AMT"), field(page, "TXT_VTU_ENTLIMIT_AMT"): "5000"})
        page = click(admin, page, "Top_Save")
        assert message(page) == "Voucher-Type Created Successfully"
        assert sql("SELECT VTU_USRID, VTU_ENTLIMIT_AMT FROM GL_VCHRTYPEUSER WHERE VTU_CODE = '%s' ORDER BY VTU_USRID" % code) == \
            [["admin", "5000.00"], ["SUPER", "0.00"]]
    finally:
        sql("DELETE FROM GL_VCHRTYPEUSER WHERE VTU_CODE = '%s'; DELETE FROM GL_VCHRTYPE WHERE VT_CODE = '%s'" % (code, code))


def test_voucher_type_edited_with_an_unticked_limit_left_empty_keeps_its_users(admin):
    code = unique("E", 3)
    page = new_type_with_a_user(admin, code)
    try:
        page = click(admin, page, "Top_Save", txtID=code, txtCode=code, txtDescription="Entry limits", ddlCurrency="0001", chkActive="on")
        assert message(page) == "Voucher-Type Created Successfully"
        page = admin.post(page, {page.name_of("CodeValue"): code}, button=page.name_of("Top_Edit"))
        page = admin.post(page, {page.name_of("RadTabStrip1"): "2", "__EVENTTARGET": field(page, "TXT_VTU_ENTLIMIT_AMT"),
                                 field(page, "TXT_VTU_ENTLIMIT_AMT"): ""})
        page = click(admin, page, "Top_Save")
        assert message(page) == "Updated Successfully"
        assert sql("SELECT VTU_USRID, VTU_ENTLIMIT_AMT FROM GL_VCHRTYPEUSER WHERE VTU_CODE = '%s' ORDER BY VTU_USRID" % code) == \
            [["admin", "0.00"], ["SUPER", "0.00"]]
        # a limit that is not a number is refused before the stored users are replaced
        page = admin.post(page, {page.name_of("CodeValue"): code}, button=page.name_of("Top_Edit"))
        page = admin.post(page, {page.name_of("RadTabStrip1"): "2", "__EVENTTARGET": field(page, "TXT_VTU_ENTLIMIT_AMT"),
                                 field(page, "TXT_VTU_ENTLIMIT_AMT"): "Rs 5000"})
        assert message(click(admin, page, "Top_Save")) == "Entry limit should be a number."
        assert sql("SELECT VTU_USRID, VTU_ENTLIMIT_AMT FROM GL_VCHRTYPEUSER WHERE VTU_CODE = '%s' ORDER BY VTU_USRID" % code) == \
            [["admin", "0.00"], ["SUPER", "0.00"]]
    finally:
        sql("DELETE FROM GL_VCHRTYPEUSER WHERE VTU_CODE = '%s'; DELETE FROM GL_VCHRTYPE WHERE VT_CODE = '%s'" % (code, code))


# 32. GL customers and suppliers

def row_index(page, text, grid=None):
    """The data-index of the grid row showing text (in the named grid, if one is named)."""
    shown = page.text[page.text.index('name="%s"' % grid):] if grid else page.text
    for index, cells in re.findall(r'<tr[^>]*data-index="(\d+)"[^>]*>(.*?)</tr>', shown, re.S):
        if text in cells:
            return index
    raise AssertionError(text + " is not listed")


def test_gl_customers_and_suppliers_get_their_details(admin):
    code = unique("88", 6)
    accounts = {"Supplier": (code + "1", "2", "020102"), "Customer": (code + "2", "1", "010128")}
    for screen, (account, kind, _) in accounts.items():
        sql("INSERT INTO GL_CHARTOFACC (CA_CO_CODE, CA_ACC_CODE, CA_ACC_CODE_MASK, CA_TITLE, CA_TYPE, CA_LVL, CA_ACCOUNT_TYPE, CA_ACTIVE_TAG) "
            "VALUES ('0001', '%s', '%s', '%s %s', '2', 2, '%s', '1')" % (account, account, screen, account, kind))
    try:
        for screen, (account, kind, menu) in accounts.items():
            page = admin.get("GL/%s.aspx?MnuCode=%s" % (screen, menu))
            grid = page.name_of("grd")
            page = admin.post(page, {grid: ""}, button=page.name_of("Top_Edit"))
            assert message(page) == "No Record Selected"
            # The row click selects the row and its script keeps the row's account.
            page = admin.post(page, {grid: row_index(page, account), page.name_of("SUP_GL_CODE_HIDDEN"): account}, button=page.name_of("Top_Edit"))
            page = admin.post(page, {page.name_of("SUP_SAL_TAXABLE"): "on"}, target=page.name_of("SUP_SAL_TAXABLE"))
            page = click(admin, page, "Top_Save", SUP_PHONE="042-" + account[-4:], SUP_NTN="1234567-8", SUP_CREDITLIMIT="50000",
                         SUP_BUSINESSNAT="Trading", **{"SUP_ST_GLCODE$TextBox1": "91-01"})
            assert message(page) == "Record Update Successfully"
            assert sql("SELECT SUP_PHONE, SUP_CREDITLIMIT FROM GL_SUPPLIER WHERE SUP_GL_CODE = '%s'" % account) == [["042-" + account[-4:], "50000.0000"]]
            # Edited again, it keeps its business nature (not the sales tax account's title).
            page = admin.post(page, {grid: row_index(page, account), page.name_of("SUP_GL_CODE_HIDDEN"): account}, button=page.name_of("Top_Edit"))
            assert message(click(admin, page, "Top_Save")) == "Record Update Successfully"
            assert sql("SELECT SUP_BUSINESSNAT, SUP_ST_GLCODE FROM GL_SUPPLIER WHERE SUP_GL_CODE = '%s'" % account) == [["Trading", "9101"]]
            assert "%s %s" % (screen, account) in report(admin, click(admin, page, "btnPdf"))
    finally:
        sql("DELETE FROM GL_SUPPLIER WHERE SUP_GL_CODE LIKE '%s%%'" % code)
        sql("DELETE FROM GL_CHARTOFACC WHERE CA_ACC_CODE LIKE '%s%%'" % code)


# 34, 35. Opening outstanding bills and cheques

@pytest.mark.parametrize("screen, kind", [("OutstandingBills.aspx?MnuCode=010305", "1"), ("IOutstandingCheques.aspx?MnuCode=010306", "2")])
def test_opening_outstanding_items_are_entered_changed_and_deleted(admin, screen, kind):
    numbers = [str(random.randint(100000, 999999)) for _ in range(2)]
    page = admin.get("GL/" + screen)

    def enter(page, number, amount, new=True):
        if new:
            page = click(admin, page, "Top_New")
        values = {page.name_of(k): v for k, v in dict(ddlVchType="JV", txtVchrno=number, ddYear="2026", ddlPeriod="July",
                                                       txtBill="B-" + number, txtExRate="1", txtVchrNarr="Opening bill",
                                                       DebitAmt=amount, CreditAmt="0").items()}
        values[page.name_of("dtDate$dateInput")] = "2026-07-15"
        values[page.name_of("COA_CODE$TextBox1")] = "91-01"
        return admin.post(page, values, button=page.name_of("Top_Save"))

    for number, amount in zip(numbers, ("1500", "2500")):
        page = enter(page, number, amount)
        assert message(page) == "Record Saved Successfull"
    assert sql("SELECT KO_ACC_CODE, KO_DR_AMT, KO_REF FROM GL_KNOCKOFFOPEN WHERE KO_REC_TYPE = '%s' AND KO_VCHR_NO = '%s'" % (kind, numbers[1])) == [["9101", "2500.00", "B-" + numbers[1]]]
    page = enter(page, numbers[0], "10")
    assert message(page) == "Voucher no. already exist, select other voucher no."
    # the refused item stays on the form: the number is taken off it and it is saved again
    page = enter(page, "", "10", new=False)
    assert message(page) == "You have not specified voucher no"

    page = admin.get("GL/" + screen)
    grid = page.name_of("Bnk_Accounts")
    index = row_index(page, numbers[0])
    page = admin.post(page, {"__EVENTARGUMENT": "RowClick:" + index, grid: index}, target=grid)
    page = click(admin, page, "Top_Edit")
    page = click(admin, page, "Top_Save", txtVchrNarr="Opening bill changed")
    assert message(page) in ("Record Saved Successfull", "Record Update Successfull")
    assert sql("SELECT KO_DESC FROM GL_KNOCKOFFOPEN WHERE KO_VCHR_NO = '%s'" % numbers[0]) == [["Opening bill changed"]]
    index = row_index(page, numbers[1])
    page = admin.post(page, {"__EVENTARGUMENT": "RowClick:" + index, grid: index}, target=grid)
    page = click(admin, page, "Top_Delete")
    if "Top_Delete_Yes" in page.text:
        page = click(admin, page, "Top_Delete_Yes")
    assert message(page) == "Record Deleted Successfull"
    assert sql("SELECT COUNT(*) FROM GL_KNOCKOFFOPEN WHERE KO_VCHR_NO = '%s'" % numbers[1]) == [["0"]]
    # The print lists the bank accounts, the one the items were entered on among them.
    pdf = page.name_of("PDFImageButton2")
    printed = report(admin, admin.post(page, {pdf + ".x": "1", pdf + ".y": "1"}))
    table = re.search(r'<table[^>]*data-table="BanKAccount"[^>]*>(.*?)</table>', printed, re.S).group(1)
    rows = [re.findall(r"<t[hd][^>]*>(.*?)</t[hd]>", r, re.S) for r in re.findall(r"<tr>(.*?)</tr>", table, re.S)]
    columns = [rows[0].index(c) for c in ("BA_GL_BANK_CODE", "CA_ACC_CODE_MASK", "CA_TITLE")]
    banks = [[r[i] for i in columns] for r in rows[1:] if len(r) == len(rows[0])]
    assert ["9101", "91-01", "Test Bank"] in banks
    assert banks == sql("SELECT CA_ACC_CODE, CA_ACC_CODE_MASK, CA_TITLE FROM GL_CHARTOFACC WHERE CA_CO_CODE = '0001' AND CA_ACCOUNT_TYPE = '3' ORDER BY CA_ACC_CODE")
    sql("DELETE FROM GL_KNOCKOFFOPEN WHERE KO_VCHR_NO = '%s'" % numbers[0])


@pytest.mark.parametrize("screen", ["OutstandingBills.aspx?MnuCode=010305", "IOutstandingCheques.aspx?MnuCode=010306"])
def test_opening_outstanding_items_need_a_voucher_type_and_a_period(admin, screen):
    number = str(random.randint(100000, 999999))
    page = click(admin, admin.get("GL/" + screen), "Top_New")
    values = dict(ddlVchType="JV", txtVchrno=number, ddYear="2026", ddlPeriod="July", txtExRate="1", DebitAmt="10", CreditAmt="0")
    values["dtDate$dateInput"], values["COA_CODE$TextBox1"] = "2026-07-15", "91-01"
    assert message(click(admin, page, "Top_Save", **dict(values, ddlVchType=" "))) == "You have not specified voucher type"
    assert message(click(admin, page, "Top_Save", **dict(values, ddlPeriod="--Select--"))) == "You have not defined the period"
    assert message(click(admin, page, "Top_Save", **dict(values, **{"COA_CODE$TextBox1": "91"}))) == "You have specified an invalid A/c code, Please enter valid active account code"
    assert sql("SELECT COUNT(*) FROM GL_KNOCKOFFOPEN WHERE KO_VCHR_NO = '%s'" % number) == [["0"]]


# 36. Budget

def test_budget_rows_of_the_year_are_listed_with_titles(admin):
    seq = random.randint(100000, 999999)
    amounts = ["%d.50" % random.randint(1000, 9999), "%d.25" % random.randint(1000, 9999)]
    for i, amount in enumerate(amounts):
        sql("INSERT INTO GL_BUDGET (BGT_CO_CODE, BGT_YEAR, BGT_PER, BGT_SEQNO, BGT_ACC_CODE, BGT_COSTCNTR_CODE, BGT_ACTUAL_AMT, BGT_ANALYSIS1) "
            "VALUES ('0001', '2026', %d, %d, '9101', '', %s, '')" % (i + 1, seq + i, amount))
    try:
        page = admin.get("GL/CopyBudget.aspx?MnuCode=010127")
        for amount in amounts:
            assert amount in page.text
        assert "Test Bank" in page.text
        edit = re.search(r"__doPostBack\('([^']*gv_BO\$ctl00\$r0\$ctl00)'", html.unescape(page.text)).group(1)
        page = admin.post(page, None, target=edit)
        assert page.status == 200 and amounts[0] in page.text
    finally:
        sql("DELETE FROM GL_BUDGET WHERE BGT_SEQNO IN (%d, %d)" % (seq, seq + 1))


# 37. Recurring entries

def test_vouchers_are_set_up_as_recurring_entries(admin):
    numbers = [str(random.randint(100000, 999999)) for _ in range(2)]
    for number in numbers:
        sql("INSERT INTO GL_VCHRMASTER (VM_CO_CODE, VM_SITE_CODE, VM_YEAR, VM_PER, VM_VCHR_TYPE, VM_NO, VM_DT, VM_DESC, VM_VERIFIED, VM_PST_TAG) "
            "VALUES ('0001', '0001', '2026', 1, 'JV', '%s', '2026-07-05', 'Monthly rent', '1', '0')" % number)
    try:
        page = admin.get("Process/RecurringEntrySetup.aspx?MnuCode=010405")
        types = page.name_of("ddlVchType")
        page = admin.post(page, {types: "JV"}, target=types)
        grid = page.name_of("grd_Vchrs")
        page = admin.post(page, {grid: ""}, button=page.name_of("NextBtn"))
        assert message(page) == "Select Row(s) for execute process"
        page = admin.post(page, {grid: ",".join(row_index(page, n) for n in numbers)}, button=page.name_of("NextBtn"))
        # Prev takes both picked vouchers back before anything is saved.
        page = admin.post(page, {grid: "", page.name_of("RecGrid"): "0,1"}, button=page.name_of("PrevBtn"))
        assert not any(number in page.text[page.text.index("RecGrid"):] for number in numbers)
        page = admin.post(page, {grid: ",".join(row_index(page, n) for n in numbers)}, button=page.name_of("NextBtn"))
        # The second voucher starts in August (period 2), the first in the period shown.
        added = page.text[page.text.index("RecGrid"):]
        start = re.search(r'%s.*?name="([^"]*ddlDisPeriod)"' % numbers[1], added, re.S).group(1)
        page = admin.post(page, {start: "AUGUST"}, button=page.name_of("Top_Save"))
        assert message(page) == "Process execute successfully"
        assert sql("SELECT REC_VCHRNO, REC_NVCHRNO, REC_STARTPERIOD FROM GL_RECURRINGENT WHERE REC_VCHR_TYPE = 'JV' AND REC_VCHRNO IN ('%s', '%s') ORDER BY REC_VCHRNO" % tuple(numbers)) == \
            sorted([[numbers[0], "0", "1"], [numbers[1], "0", "2"]])
        page = admin.get("Process/RecurringEntrySetup.aspx?MnuCode=010405")
        page = admin.post(page, {types: "JV"}, target=types)
        assert all(number in page.text for number in numbers)
        assert "JULY" in page.text and message(page) == ""
        listed = page.text[page.text.index("RecGrid"):]
        assert re.search(r'%s.*?ddlDisPeriod".*?<option selected="selected" value="(\w+)"' % numbers[1], listed, re.S).group(1) == "AUGUST"
    finally:
        sql("DELETE FROM GL_RECURRINGENT WHERE REC_VCHRNO IN ('%s', '%s')" % tuple(numbers))
        sql("DELETE FROM GL_VCHRMASTER WHERE VM_NO IN ('%s', '%s')" % tuple(numbers))
