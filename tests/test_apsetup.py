"""Payables setup: suppliers and customers, supplier types, natures, cash and bank accounts,
debit/credit voucher types, document setup, products and units of measure, each maintained from
its menu screen."""
import html
import re
import subprocess
import time
import urllib.parse

import pytest

from helpers import Browser, sign_in

RUN = str(int(time.time()))[-5:]


def sql(query):
    """The rows of a query on the program's database, each a list of strings."""
    out = subprocess.run(["mysql", "-h", "127.0.0.1", "-u", "alrorex", "-palrorex", "alrorex",
                          "-N", "-B", "-e", query], capture_output=True, text=True, check=True).stdout
    return [line.split("\t") for line in out.splitlines()]


@pytest.fixture(scope="module")
def admin():
    # The code masks of suppliers (four levels) and products (two levels), read at sign-in.
    sql("UPDATE GL_PARAMETERS SET PAR_CUSTSUP_MSK_ACP = '99-99-99-999', PAR_PRD_EDT_MSK_ACP = '99-999'")
    browser = Browser()
    page = sign_in(browser, "admin", "admin123")
    assert page.url.endswith("/ISHerp_GL.aspx"), page.url
    return browser


def disabled(page):
    """The names of the fields and buttons the page shows disabled."""
    return set(re.findall(r'<(?:input|select|textarea)\b(?=[^>]*\bdisabled\b)[^>]*\bname="([^"]+)"', page.text))


def post(browser, page, values=None, button=None, target=None, argument=""):
    """Posts the page back as a browser does: a disabled button is not clicked, and fields shown
    disabled are not sent (nor what a test would type into them)."""
    off = disabled(page)
    assert not off & {button, target}, "disabled: %s" % (off & {button, target})
    form = page.form_values()
    if target is not None:
        form["__EVENTTARGET"], form["__EVENTARGUMENT"] = target, argument
    if button is not None:
        form[button] = dict((n, v) for n, _, v, _ in page.fields).get(button, button)
    form.update(values or {})
    form = dict((k, v) for k, v in form.items() if k not in off)
    return browser.open(urllib.parse.urljoin(page.url, html.unescape(page.action or "")), urllib.parse.urlencode(form).encode(),
                        {"Content-Type": "application/x-www-form-urlencoded"})


def click(browser, page, button, values=None):
    """Posts the page back with a toolbar (or other) submit button whose ID ends in button."""
    name = page.name_of(button)
    return browser.post(page, dict((page.name_of(k), v) for k, v in (values or {}).items()), button=name)


def press(browser, page, button, values=None):
    """click as a browser does it: the button and the fields filled must be enabled ones."""
    return post(browser, page, dict((page.name_of(k), v) for k, v in (values or {}).items()), button=page.name_of(button))


def post_without(browser, page, button, unticked, values=None):
    """Posts the page back with button, leaving the check box unticked out of the form."""
    form = dict((page.name_of(k), v) for k, v in (values or {}).items())
    page.fields = [f for f in page.fields if f[0] != page.name_of(unticked)]
    return post(browser, page, form, button=page.name_of(button))


def delete(browser, page, values=None):
    """Delete on the toolbar, then Yes on its confirmation."""
    page = click(browser, page, "Top_Delete", values)
    return click(browser, page, "Top_Delete_Yes")


def print_report(browser, page, button="btnPdf", values=None):
    """Print: the screen keeps the report under a key and opens the report viewer on it."""
    page = press(browser, page, button, values)
    key = re.search(r"showAlert\('([^']+)'\)", page.text).group(1)
    return browser.get("ReportViewer.aspx?key=" + urllib.parse.quote(key))


def row_index(page, text):
    """The data-index of the grid row showing text: what a click on the row selects."""
    for index, cells in re.findall(r'<tr[^>]*data-index="(\d+)"[^>]*>(.*?)</tr>', page.text, re.S):
        if ">%s<" % text in cells:
            return index
    raise AssertionError(text + " is not listed")


def text(page):
    return re.sub(r"\s+", " ", re.sub(r"<[^>]+>", " ", re.sub(r"<script.*?</script>", "", page.text, flags=re.S)))


# 102. Units of measure

def test_units_of_measure_add_edit_delete(admin):
    url = "AP/MeasurmentUnits.aspx?MnuCode=020108"
    page = admin.get(url)
    assert page.status == 200
    for code, desc in (("K" + RUN, "Kilogram"), ("M" + RUN, "Metre")):
        page = press(admin, admin.get(url), "Top_New")
        page = press(admin, page, "Top_Save", {"txtCode": code, "txtDescrip": desc})
        assert "Record Inserted Successfully" in page.text
        assert sql("SELECT MU_DESC FROM PKG_MEASUNIT WHERE MU_CODE = '%s'" % code) == [[desc]]
    # A duplicate code and an empty description are refused with the page's messages.
    page = press(admin, admin.get(url), "Top_New")
    page = press(admin, page, "Top_Save", {"txtCode": "K" + RUN, "txtDescrip": "Again"})
    assert "Please Select different code." in page.text
    page = press(admin, page, "Top_Save", {"txtCode": "E" + RUN, "txtDescrip": ""})
    assert "You have not specified Description" in page.text
    assert sql("SELECT COUNT(*) FROM PKG_MEASUNIT WHERE MU_CODE = 'E%s'" % RUN) == [["0"]]
    report = print_report(admin, admin.get(url))
    assert "Metre" in report.text and "M" + RUN in report.text
    # Edit the description of the first unit, then delete it.
    page = admin.get(url)
    grid = page.name_of("MeasurmentUnit")
    page = post(admin, page, {page.name_of("FilterTextBox_MU_CODE"): "K" + RUN}, button=page.name_of("Filter_MU_CODE"))
    page = post(admin, page, {grid: "0"}, button=page.name_of("Top_Edit"))
    page = press(admin, page, "Top_Save", {"txtDescrip": "Kilo"})
    assert "Record Updated Successfully" in page.text
    assert sql("SELECT MU_DESC FROM PKG_MEASUNIT WHERE MU_CODE = 'K%s'" % RUN) == [["Kilo"]]
    page = admin.get(url)
    page = post(admin, page, {page.name_of("FilterTextBox_MU_CODE"): "K" + RUN}, button=page.name_of("Filter_MU_CODE"))
    page = post(admin, page, {grid: "0"}, button=page.name_of("Top_Delete"))
    page = press(admin, page, "Top_Delete_Yes")
    assert "Record Deleted Successfully" in page.text
    assert sql("SELECT COUNT(*) FROM PKG_MEASUNIT WHERE MU_CODE = 'K%s'" % RUN) == [["0"]]


# 97. Customer/supplier natures

def test_customer_supplier_nature_add_edit_and_delete_rules(admin):
    url = "AP/CustomerSupplierNature.aspx?MnuCode=020103"
    page = admin.get(url)
    assert page.status == 200
    for code, desc in (("L" + RUN, "Local"), ("F" + RUN, "Foreign")):
        page = press(admin, page, "Top_New")
        page = press(admin, page, "Top_Save", {"txtCode": code, "txtDescrip": desc, "CBActive": "on"})
        assert "Record Inserted Successfully" in page.text
    assert sql("SELECT CSN_CODE, CSN_DESC, CSN_ACTIVE FROM AP_CUSTSUP_NATURE WHERE CSN_CODE IN ('L%s', 'F%s') ORDER BY CSN_CODE" % (RUN, RUN)) == \
        [["F" + RUN, "Foreign", "1"], ["L" + RUN, "Local", "1"]]
    page = press(admin, page, "Top_New")
    page = press(admin, page, "Top_Save", {"txtCode": "", "txtDescrip": "No code"})
    assert "You have not specified DR/Cr note code" in page.text
    report = print_report(admin, admin.get(url))
    assert "Foreign" in report.text and "F" + RUN in report.text
    # Edit: untick active and change the description.
    page = admin.get(url)
    grid = page.name_of("CustomerSupplier")
    page = post(admin, page, {page.name_of("FilterTextBox_CSN_CODE"): "L" + RUN}, button=page.name_of("Filter_CSN_CODE"))
    page = post(admin, page, {grid: "0"}, button=page.name_of("Top_Edit"))
    page = post_without(admin, page, "Top_Save", "CBActive", {"txtDescrip": "Local trade"})
    assert "Record Updated Successfully" in page.text
    assert sql("SELECT CSN_DESC, CSN_ACTIVE FROM AP_CUSTSUP_NATURE WHERE CSN_CODE = 'L%s'" % RUN) == [["Local trade", "0"]]
    # A nature a supplier has is not deleted; a free one is.
    sql("INSERT INTO AP_CUSTSUPPLIER (CST_CO_CODE, CST_TYPE, CST_CODE, CST_TITLE, CST_NATURE) "
        "SELECT USR_CRNT_CO_CODE, '2', 'N%s', 'Nature user', 'L%s' FROM GI_USERS WHERE USR_ID = 'admin'" % (RUN, RUN))
    page = post(admin, page, {grid: "0"}, button=page.name_of("Top_Delete"))
    page = press(admin, page, "Top_Delete_Yes")
    assert "Record Deleted Successfully" not in page.text
    assert sql("SELECT COUNT(*) FROM AP_CUSTSUP_NATURE WHERE CSN_CODE = 'L%s'" % RUN) == [["1"]]
    sql("DELETE FROM AP_CUSTSUPPLIER WHERE CST_CODE = 'N%s'" % RUN)
    page = post(admin, page, {grid: "0"}, button=page.name_of("Top_Delete"))
    page = press(admin, page, "Top_Delete_Yes")
    assert "Record Deleted Successfully" in page.text
    assert sql("SELECT COUNT(*) FROM AP_CUSTSUP_NATURE WHERE CSN_CODE = 'L%s'" % RUN) == [["0"]]


# 96. Supplier types

def test_supplier_types_add_edit_delete(admin):
    url = "AP/PL_Supp_TYp.aspx?app=AP&MnuCode=020111"
    page = admin.get(url)
    assert page.status == 200
    for code, desc in (("A" + RUN, "Agents"), ("B" + RUN, "Brokers")):
        page = click(admin, page, "Top_New")
        page = click(admin, page, "Top_Save", {"Txt_Code": code, "Txt_description": desc})
        assert "Supplier Type Added Successfully" in page.text
    assert sql("SELECT SP_TYPE_CODE, SP_TYPEDESC, SP_ACTIVE FROM AP_SUPPLIER_TYPE WHERE SP_TYPE_CODE IN ('A%s', 'B%s') ORDER BY 1" % (RUN, RUN)) == \
        [["A" + RUN, "Agents", "1"], ["B" + RUN, "Brokers", "1"]]
    page = click(admin, page, "Top_New")
    page = click(admin, page, "Top_Save", {"Txt_Code": "A" + RUN, "Txt_description": "Twice"})
    assert "Please Select different code." in page.text
    assert sql("SELECT SP_TYPEDESC FROM AP_SUPPLIER_TYPE WHERE SP_TYPE_CODE = 'A%s'" % RUN) == [["Agents"]]
    report = print_report(admin, admin.get(url))
    assert "Brokers" in report.text and "B" + RUN in report.text
    # Edit the description of the type picked in the list, then delete it: refused while a
    # supplier has the type.
    page = admin.get(url)
    page = click(admin, page, "Top_Edit", {"RadGrid1": row_index(page, "A" + RUN)})
    page = click(admin, page, "Top_Save", {"Txt_description": "Sales agents", "Act_tag": "on"})
    assert sql("SELECT SP_TYPEDESC FROM AP_SUPPLIER_TYPE WHERE SP_TYPE_CODE = 'A%s'" % RUN) == [["Sales agents"]]
    sql("INSERT INTO AP_CUSTSUPPLIER (CST_CO_CODE, CST_TYPE, CST_CODE, CST_TITLE, CS_CSTTYPE_CODE) "
        "SELECT USR_CRNT_CO_CODE, '2', 'T%s', 'Type user', 'A%s' FROM GI_USERS WHERE USR_ID = 'admin'" % (RUN, RUN))
    page = delete(admin, page, {"RadGrid1": row_index(page, "A" + RUN)})
    assert "It can not be deleted" in page.text
    sql("DELETE FROM AP_CUSTSUPPLIER WHERE CST_CODE = 'T%s'" % RUN)
    page = delete(admin, page, {"RadGrid1": row_index(page, "A" + RUN)})
    assert "Record Deleted Successfully" in page.text
    assert sql("SELECT COUNT(*) FROM AP_SUPPLIER_TYPE WHERE SP_TYPE_CODE = 'A%s'" % RUN) == [["0"]]


# 95. Suppliers and customers (codes masked 99-99-99-999: four levels)

def save_supplier(browser, page, code, title, detail=True, app="AP"):
    values = {page.name_of("CST_CODE"): code, page.name_of("CST_TITLE"): title, page.name_of("CST_ACTIVE"): "on",
              page.name_of("GrpDtl"): "details" if detail else "group"}
    return browser.post(page, values, button=page.name_of("Top_Save"))


def pick_row(browser, page, grid, code, level, cst_type):
    """What a click on the row does: the script keeps its code, level and type."""
    return {page.name_of("AccountCodeValue"): code, page.name_of("level"): level, page.name_of("typeValue"): cst_type}


def test_suppliers_and_customers(admin):
    url = "AP/Supplier_Setup.aspx?app=AP&MnuCode=020102"
    group, first = "7701" + RUN[-2:], "7701" + RUN[-2:] + "001"
    sql("DELETE FROM AP_CUSTSUPPLIER WHERE CST_CODE LIKE '%s%%'" % group)
    page = admin.get(url)
    page = save_supplier(admin, click(admin, page, "Top_New"), group, "Traders group", detail=False)
    assert "Activity has been performed Successfully" in page.text
    page = save_supplier(admin, click(admin, page, "Top_New"), first, "Alpha Traders")
    assert "Activity has been performed Successfully" in page.text
    assert sql("SELECT CST_CODE_MASK, CST_TITLE, CST_LEVEL, CST_TYPE, CST_GRPDTL FROM AP_CUSTSUPPLIER WHERE CST_CODE LIKE '%s%%' ORDER BY CST_CODE" % group) == \
        [[group[:2] + "-" + group[2:4] + "-" + group[4:], "Traders group", "3.0000", "2", "1"],
         [first[:2] + "-" + first[2:4] + "-" + first[4:6] + "-" + first[6:], "Alpha Traders", "4.0000", "2", "2"]]
    # The title is required and a code is taken once.
    page = save_supplier(admin, click(admin, page, "Top_New"), group + "002", "")
    assert "Tittle Missing" in page.text
    page = save_supplier(admin, page, first, "Again")
    assert "Code already exist" in page.text
    # Generate Next on the first supplier gives the following code; save it under a title.
    page = admin.get(url)
    page = admin.post(page, pick_row(admin, page, "RadGrid1", first, "4", "2"), button=page.name_of("btn_gennext"))
    assert 'value="%s-%s-%s-002"' % (group[:2], group[2:4], group[4:]) in page.text
    page = admin.post(page, {page.name_of("CST_TITLE"): "Beta Traders", page.name_of("GrpDtl"): "details"}, button=page.name_of("Top_Save"))
    assert sql("SELECT CST_TITLE, CST_LEVEL FROM AP_CUSTSUPPLIER WHERE CST_CODE = '%s002'" % group) == [["Beta Traders", "4.0000"]]
    # Edit the title of a supplier picked in the grid.
    page = admin.get(url)
    page = admin.post(page, {page.name_of("FilterTextBox_CST_CODE"): first}, button=page.name_of("Filter_CST_CODE"))
    page = admin.post(page, {"__EVENTTARGET": page.name_of("RadGrid1"), "__EVENTARGUMENT": "RowClick:0", page.name_of("RadGrid1"): "0"})
    page = click(admin, page, "Top_Edit")
    page = admin.post(page, {page.name_of("CST_TITLE"): "Alpha Traders Ltd"}, button=page.name_of("Top_Save"))
    assert "Activity has been performed Successfully" in page.text
    assert sql("SELECT CST_TITLE FROM AP_CUSTSUPPLIER WHERE CST_CODE = '%s'" % first) == [["Alpha Traders Ltd"]]
    # A group with suppliers under it is not deleted; a supplier is.
    page = admin.post(page, pick_row(admin, page, "RadGrid1", group, "3", "2"), button=page.name_of("Top_Delete"))
    page = click(admin, page, "Top_Delete_Yes")
    assert "can not be deleted" in page.text
    page = admin.post(page, pick_row(admin, page, "RadGrid1", first, "4", "2"), button=page.name_of("Top_Delete"))
    page = click(admin, page, "Top_Delete_Yes")
    assert "Activity has been performed Successfully" in page.text
    assert sql("SELECT COUNT(*) FROM AP_CUSTSUPPLIER WHERE CST_CODE = '%s'" % first) == [["0"]]
    # From the AR menu the same screen keeps customers.
    page = admin.get("AP/Supplier_Setup.aspx?app=AR&MnuCode=020102")
    page = save_supplier(admin, click(admin, page, "Top_New"), first, "Gamma Stores")
    assert "Activity has been performed Successfully" in page.text
    assert sql("SELECT CST_TYPE, CST_TITLE FROM AP_CUSTSUPPLIER WHERE CST_CODE = '%s'" % first) == [["1", "Gamma Stores"]]


def test_supplier_saved_while_another_user_opens_customers(admin):
    code = "7703" + RUN[-2:]
    sql("DELETE FROM AP_CUSTSUPPLIER WHERE CST_CODE = '%s'" % code)
    page = click(admin, admin.get("AP/Supplier_Setup.aspx?app=AP&MnuCode=020102"), "Top_New")
    other = Browser()
    sign_in(other, "admin", "admin123")
    assert other.get("AP/Supplier_Setup.aspx?app=AR&MnuCode=020102").status == 200
    page = save_supplier(admin, page, code, "Delta group", detail=False)
    assert "Activity has been performed Successfully" in page.text
    assert sql("SELECT CST_TYPE FROM AP_CUSTSUPPLIER WHERE CST_CODE = '%s'" % code) == [["2"]]


def test_supplier_keeps_its_type_nature_and_group(admin):
    """The type is stored by its code, the one the supplier-type screen looks for; a group picked
    in the list opens as a group with its nature and type, and a title edit keeps them."""
    url = "AP/Supplier_Setup.aspx?app=AP&MnuCode=020102"
    group = "7702" + RUN[-2:]
    sql("DELETE FROM AP_CUSTSUPPLIER WHERE CST_CODE LIKE '%s%%'" % group)
    sql("INSERT IGNORE INTO AP_CUSTSUP_NATURE (CSN_CO_CODE, CSN_CODE, CSN_DESC, CSN_ACTIVE) VALUES ('0001', '0{0}', 'Local', '1'), ('0001', 'Z{0}', 'Importers', '1')".format(RUN))
    sql("INSERT IGNORE INTO AP_SUPPLIER_TYPE (SUP_CO_CODE, SP_TYPE_CODE, SP_TYPEDESC, SP_ACTIVE) VALUES ('0001', '0{0}', 'Agents', '1'), ('0001', 'Z{0}', 'Wholesalers', '1')".format(RUN))
    page = click(admin, admin.get(url), "Top_New")
    page = click(admin, page, "Top_Save", {"CST_CODE": group, "CST_TITLE": "Wholesale group", "CST_ACTIVE": "on", "GrpDtl": "group",
                                           "CST_NATURE": "Z" + RUN, "CS_CSTTYPE_CODE": "Z" + RUN})
    assert "Activity has been performed Successfully" in page.text
    stored = "SELECT CST_TITLE, CS_CSTTYPE_CODE, CST_NATURE, CST_GRPDTL FROM AP_CUSTSUPPLIER WHERE CST_CODE = '%s'" % group
    assert sql(stored) == [["Wholesale group", "Z" + RUN, "Z" + RUN, "1"]]
    page = admin.get(url)
    page = click(admin, page, "Filter_CST_CODE", {"FilterTextBox_CST_CODE": group})
    page = admin.post(page, {"__EVENTTARGET": page.name_of("RadGrid1"), "__EVENTARGUMENT": "RowClick:0", page.name_of("RadGrid1"): "0"})
    assert re.search(r'value="group" checked', page.text)
    page = click(admin, page, "Top_Edit")
    page = click(admin, page, "Top_Save", {"CST_TITLE": "Wholesalers"})
    assert "Activity has been performed Successfully" in page.text
    assert sql(stored) == [["Wholesalers", "Z" + RUN, "Z" + RUN, "1"]]


def test_supplier_keeps_its_registrations_and_tax_type(admin):
    """A supplier picked in the list opens with its registrations and withholding tax type, and
    a title edit keeps them."""
    url = "AP/Supplier_Setup.aspx?app=AP&MnuCode=020102"
    group = "7704" + RUN[-2:]
    sql("DELETE FROM AP_CUSTSUPPLIER WHERE CST_CODE = '%s'" % group)
    sql("INSERT IGNORE INTO GL_SUPPTYPE (ST_CO_CODE, ST_SITE_CODE, ST_CODE, ST_DESC, ST_WHT_RATE, ST_WHT_LIMIT, ST_RENT) "
        "VALUES ('0001', '0001', '0{0}', 'First tax', 1, 0, '0'), ('0001', '0001', 'Z{0}', 'Last tax', 2, 0, '0')".format(RUN))
    page = click(admin, admin.get(url), "Top_New")
    page = click(admin, page, "Top_Save", {"CST_CODE": group, "CST_TITLE": "Registered group", "CST_ACTIVE": "on", "GrpDtl": "group",
                                           "CST_CONREG": "C-" + RUN, "CST_TAXREGISTRATION": "S-" + RUN, "CST_WHTTYPE": "Z" + RUN})
    assert "Activity has been performed Successfully" in page.text
    stored = "SELECT CST_TITLE, CST_CONREG, CST_TAXREGISTRATION, CST_WHTTYPE FROM AP_CUSTSUPPLIER WHERE CST_CODE = '%s'" % group
    assert sql(stored) == [["Registered group", "C-" + RUN, "S-" + RUN, "Z" + RUN]]
    page = admin.get(url)
    page = click(admin, page, "Filter_CST_CODE", {"FilterTextBox_CST_CODE": group})
    page = admin.post(page, {"__EVENTTARGET": page.name_of("RadGrid1"), "__EVENTARGUMENT": "RowClick:0", page.name_of("RadGrid1"): "0"})
    page = click(admin, page, "Top_Edit")
    page = click(admin, page, "Top_Save", {"CST_TITLE": "Registered traders"})
    assert "Activity has been performed Successfully" in page.text
    assert sql(stored) == [["Registered traders", "C-" + RUN, "S-" + RUN, "Z" + RUN]]


# 98. AP cash and bank accounts

def test_cash_bank_accounts(admin):
    url = "AP/CashBank.aspx?MnuCode=020104"
    page = admin.get(url)
    assert page.status == 200
    for code, title, kind in (("C" + RUN, "Petty cash", "1"), ("B" + RUN, "Current account", "0")):
        page = click(admin, page, "Top_New")
        page = click(admin, page, "Top_Save", {"txt_Code": code, "txtTitle": title, "bnk_name": "First Bank",
                                               "TextBox1": "91-01", "bnk_type": kind, "Actv": "on"})
        assert "Cash Bank Added Successfully" in page.text
    assert sql("SELECT BNK_CODE, BNK_TITLE, BNK_ACCODE, BNK_CSHBANKTYPE, BNK_ACTIVE FROM AP_BANK WHERE BNK_CODE IN ('C%s', 'B%s') ORDER BY 1" % (RUN, RUN)) == \
        [["B" + RUN, "Current account", "9101", "0", "1"], ["C" + RUN, "Petty cash", "9101", "1", "1"]]
    page = click(admin, page, "Top_New")
    page = click(admin, page, "Top_Save", {"txt_Code": "D" + RUN, "txtTitle": ""})
    assert "You have not specified title" in page.text
    page = click(admin, page, "Top_Save", {"txt_Code": "C" + RUN, "txtTitle": "Twice"})
    assert "This Code is already define" in page.text
    # Edit the account picked in the grid (its row click keeps the code), then delete it.
    page = admin.get(url)
    page = click(admin, page, "Top_Edit", {"cshbnk_code": "B" + RUN})
    assert 'value="Current account"' in page.text
    # Its code cannot be typed over, so the save updates the account being edited.
    assert "readonly" in re.search(r'<input[^>]*name="[^"]*txt_Code"[^>]*>', page.text).group(0)
    page = click(admin, page, "Top_Save", {"txtTitle": "Main current account"})
    assert "Cash Bank Updated Successfully" in page.text
    assert sql("SELECT BNK_TITLE, BNK_ACCODE FROM AP_BANK WHERE BNK_CODE = 'B%s'" % RUN) == [["Main current account", "9101"]]
    report = print_report(admin, admin.get(url))
    assert "Main current account" in report.text and "Petty cash" in report.text
    page = delete(admin, admin.get(url), {"Bank_code": "B" + RUN})
    assert "Cash Bank Deleted Successfully" in page.text
    assert sql("SELECT COUNT(*) FROM AP_BANK WHERE BNK_CODE = 'B%s'" % RUN) == [["0"]]


# 99. Debit/credit voucher types

def test_debit_credit_voucher_types(admin):
    url = "AP/DebitCredit_VoucherType.aspx?MnuCode=020105"
    page = admin.get(url)
    assert page.status == 200
    for code, desc in (("D" + RUN, "Debit note"), ("K" + RUN, "Credit note")):
        page = press(admin, admin.get(url), "Top_New")
        page = press(admin, page, "Top_Save", {"txtCode": code, "txtDescrip": desc, "TextBox1": "91-01"})
        assert "Record Inserted Successfully" in page.text
    assert sql("SELECT DCN_CODE, DCN_DESC, DCN_GL_AC FROM AP_DRCRNOTE_TYPE WHERE DCN_CODE IN ('D%s', 'K%s') ORDER BY 1" % (RUN, RUN)) == \
        [["D" + RUN, "Debit note", "9101"], ["K" + RUN, "Credit note", "9101"]]
    page = press(admin, admin.get(url), "Top_New")
    page = press(admin, page, "Top_Save", {"txtCode": "E" + RUN, "txtDescrip": ""})
    assert "You have not specified Description" in page.text
    page = press(admin, page, "Top_Save", {"txtCode": "D" + RUN, "txtDescrip": "Twice"})
    assert "Please Select different code." in page.text
    report = print_report(admin, admin.get(url))
    assert "Credit note" in report.text and "K" + RUN in report.text
    # Edit, then delete, the type picked in the grid.
    page = admin.get(url)
    grid = page.name_of("VouchrType_Discrete")
    page = post(admin, page, {page.name_of("FilterTextBox_DCN_CODE"): "D" + RUN}, button=page.name_of("Filter_DCN_CODE"))
    page = post(admin, page, {grid: "0"}, button=page.name_of("Top_Edit"))
    page = press(admin, page, "Top_Save", {"txtDescrip": "Debit note (AP)"})
    assert "Record Updated Successfully" in page.text
    assert sql("SELECT DCN_DESC FROM AP_DRCRNOTE_TYPE WHERE DCN_CODE = 'D%s'" % RUN) == [["Debit note (AP)"]]
    page = post(admin, page, {grid: "0"}, button=page.name_of("Top_Delete"))
    page = press(admin, page, "Top_Delete_Yes")
    assert "Record Deleted Successfully" in page.text
    assert sql("SELECT COUNT(*) FROM AP_DRCRNOTE_TYPE WHERE DCN_CODE = 'D%s'" % RUN) == [["0"]]


# 101. Products (codes masked 99-999: a group of 2 digits, products of 3 more)

def test_products(admin):
    url = "AP/ProductSetUp.aspx?app=AP&MnuCode=020107"
    group = "8" + RUN[-1]
    sql("DELETE FROM AP_PRODUCT WHERE PROD_CODE LIKE '%s%%'" % group)
    sql("INSERT IGNORE INTO PKG_MEASUNIT (MU_CO_CODE, MU_CODE, MU_DESC) SELECT USR_CRNT_CO_CODE, 'U%s', 'Ream' FROM GI_USERS WHERE USR_ID = 'admin'" % RUN)
    page = admin.get(url)
    assert page.status == 200
    for code, desc, rate in ((group, "Stationery", ""), (group + "001", "Paper A4", "12.5")):
        page = press(admin, page, "Top_New")
        page = press(admin, page, "Top_Save", {"CodeTb": code, "DescTb": desc, "Unitddl": "U" + RUN, "PurRateTb": rate,
                                               "SaleTaxNumericTb": "17", "DebPurChcklst$TextBox1": "91-01"})
        assert "Product Added Successfully" in page.text
    assert sql("SELECT PROD_CODE, PROD_DESC, PROD_LVL, PROD_BUY_UNIT_CODE, PROD_DEFPUR_RATE, PROD_DEFSTX_RATE, PROD_INV_AC FROM AP_PRODUCT "
               "WHERE PROD_CODE LIKE '%s%%' ORDER BY 1" % group) == \
        [[group, "Stationery", "1.0000", "U" + RUN, "0.0000", "17.0000", "9101"], [group + "001", "Paper A4", "2.0000", "U" + RUN, "12.5000", "17.0000", "9101"]]
    # The product picked in the list shows its purchase rate.
    grid = page.name_of("ProductSetUpGrid")
    page = post(admin, page, {page.name_of("FilterTextBox_PROD_DESC"): "Paper A4"}, button=page.name_of("Filter_PROD_DESC"))
    page = post(admin, page, {grid: "0"}, target=grid, argument="RowClick:0")
    assert re.search(r'name="%s"[^>]*value="12\.50*"' % re.escape(page.name_of("PurRateTb")), page.text)
    # A code taken already is refused.
    page = press(admin, page, "Top_New")
    page = press(admin, page, "Top_Save", {"CodeTb": group + "001", "DescTb": "Again"})
    assert "Error while performing action on Product" in page.text
    # Generate Next after the first product gives the following code.
    page = press(admin, admin.get(url), "Top_New")
    page = press(admin, page, "GenNextBtn", {"CodeTb": group + "001"})
    assert 'value="%s-002"' % group in page.text
    page = press(admin, page, "Top_Save", {"DescTb": "Paper A3", "Unitddl": "U" + RUN})
    assert sql("SELECT PROD_DESC FROM AP_PRODUCT WHERE PROD_CODE = '%s002'" % group) == [["Paper A3"]]
    report = print_report(admin, admin.get(url))
    assert "Paper A3" in report.text and "Stationery" in report.text
    # The group with products under it is not deleted; the units it uses are not either.
    page = admin.get(url)
    grid = page.name_of("ProductSetUpGrid")
    page = post(admin, page, {page.name_of("FilterTextBox_PROD_DESC"): "Stationery"}, button=page.name_of("Filter_PROD_DESC"))
    page = post(admin, page, {grid: "0"}, button=page.name_of("Top_Delete"))
    page = press(admin, page, "Top_Delete_Yes")
    assert "Record can not be deleted" in page.text
    assert sql("SELECT COUNT(*) FROM AP_PRODUCT WHERE PROD_CODE = '%s'" % group) == [["1"]]
    page = admin.get("AP/MeasurmentUnits.aspx?MnuCode=020108")
    page = post(admin, page, {page.name_of("FilterTextBox_MU_CODE"): "U" + RUN}, button=page.name_of("Filter_MU_CODE"))
    page = post(admin, page, {page.name_of("MeasurmentUnit"): "0"}, button=page.name_of("Top_Delete"))
    page = press(admin, page, "Top_Delete_Yes")
    assert "Record Deleted Successfully" not in page.text
    assert sql("SELECT COUNT(*) FROM PKG_MEASUNIT WHERE MU_CODE = 'U%s'" % RUN) == [["1"]]


# 100. Document setup: numbering types of a document, its verification levels

def test_document_setup(admin):
    url = "AP/DocumentSetup.aspx?app=AP&MnuCode=020106"
    sql("DELETE FROM PKG_DOCSETUP_DTL WHERE DSD_DOCID = 4")
    sql("DELETE FROM PKG_DOCSETUP_VER WHERE DSV_PRGID = 4")
    sql("INSERT IGNORE INTO GL_VCHRTYPE (VT_CO_CODE, VT_CODE, VT_TITLE, VT_SYSTYPE) VALUES ('0001', 'PBV', 'Purchase bill', '3')")

    def open_credit_notes():
        page = admin.get(url)
        grid = page.name_of("Grid_MasterDocs")
        return post(admin, page, {grid: "3"}, target=grid, argument="RowClick:3")

    page = open_credit_notes()
    for name, mask, prefix in (("Credit note", "9999", "CN"), ("Credit note (import)", "99999", "CI")):
        page = click(admin, page, "Top_New")
        page = click(admin, page, "Top_Save", {"txt_DocumentName": name, "txt_EditMask": mask, "txt_Prefix": prefix,
                                               "ddl_VoucherType": "PBV", "chk_AutoGeneration": "on"})
        assert "Document Added Successfully" in page.text
    assert sql("SELECT DSD_TYPE_CODE, DSD_DOCNAME, DSD_MASK, DSD_PREFIX, DSD_VCHRTYPE, DSD_AUTOGEN FROM PKG_DOCSETUP_DTL WHERE DSD_DOCID = 4 ORDER BY 1") == \
        [["0", "Credit note", "9999", "CN", "PBV", "1"], ["1", "Credit note (import)", "99999", "CI", "PBV", "1"]]
    page = click(admin, page, "Top_New")
    page = click(admin, page, "Top_Save", {"txt_DocumentName": "", "txt_EditMask": "9999"})
    assert "You have not specified Document Name." in page.text
    # Edit the second type picked in the list, print the document's types.
    page = open_credit_notes()
    types = page.name_of("DocSetup_Grid")
    page = post(admin, page, {types: "1"}, target=types, argument="RowClick:1")
    page = click(admin, page, "Top_Edit")
    page = click(admin, page, "Top_Save", {"txt_Prefix": "CX"})
    assert "Document Updated Successfully" in page.text
    assert sql("SELECT DSD_PREFIX FROM PKG_DOCSETUP_DTL WHERE DSD_DOCID = 4 AND DSD_TYPE_CODE = '1'") == [["CX"]]
    report = print_report(admin, page, "CustomButton1")
    assert "Credit note (import)" in report.text
    # A verification level for the document, added in the list's last row.
    add = re.search(r"__doPostBack\('([^']*Gridview1[^']*lnkAdd)'", html.unescape(page.text)).group(1)
    page = post(admin, page, {page.name_of("ddlUserid_Footer"): "admin", page.name_of("txtLevel_Footer"): "1",
                              page.name_of("txtLevelDesc_Footer"): "Checked by"}, target=add)
    assert "Document Created Successfully" in page.text
    assert sql("SELECT DSV_USERID, DSV_VERLVL, DSV_DESC FROM PKG_DOCSETUP_VER WHERE DSV_PRGID = 4") == [["admin", "1", "Checked by"]]
    # Delete the first type picked in the list.
    page = open_credit_notes()
    page = post(admin, page, {types: "0"}, target=types, argument="RowClick:0")
    page = delete(admin, page)
    assert "Document Deleted Successfully" in page.text
    assert sql("SELECT DSD_TYPE_CODE FROM PKG_DOCSETUP_DTL WHERE DSD_DOCID = 4") == [["1"]]


# 103. Supplier opening balances

OPENING = "AP/SupplierOpeningBal.aspx?MnuCode=020201"


def bill_rows(page):
    """The rows of the opening bills grid: row name, supplier, invoice, gross, sales tax, discount, net, narration."""
    rows = sorted(set(re.findall(r"SupplierGrid\$ctl00\$(r\d+)\$", " ".join(n for n, _, _, _ in page.fields))), key=lambda r: int(r[1:]))
    values = dict((n, v) for n, _, v, _ in page.fields)
    return [[r] + [values.get(page.name_of("SupplierGrid$ctl00$%s$%s" % (r, box)), "") for box in
                   ("SupplierCode$TextBox1", "InvSupp", "grossamtTb", "SalesTaxTb", "DiscountTb", "NetAmtTb", "NarrTb")] for r in rows]


def fill_bill(browser, page, code, invoice, gross, tax, discount, narration):
    """Fills the last row of the grid as a user does: the supplier double-clicked in its list, then
    each box in turn, each posting back as it changes (the amounts last: the net follows them)."""
    row = bill_rows(page)[-1][0]
    name = lambda box: page.name_of("SupplierGrid$ctl00$%s$%s" % (row, box))
    page = post(browser, page, {name("SupplierCode$RadGrid1$ctl00$Filter$FilterTextBox_CST_CODE"): code},
                button=name("SupplierCode$RadGrid1$ctl00$Filter$Filter_CST_CODE"))
    page = post(browser, page, target=name("SupplierCode$RadGrid1"), argument="FireCommand:DoubleClick:0")
    for box, value in (("InvSupp", invoice), ("NarrTb", narration), ("grossamtTb", gross), ("SalesTaxTb", tax), ("DiscountTb", discount)):
        page = post(browser, page, {name(box): value}, target=name(box))
    return page


def report_rows(report, *columns):
    """The rows of the report's table, the named columns of each."""
    table = re.search(r"<table[^>]*>(.*?)</table>", report.text, re.S).group(1)
    rows = [[html.unescape(c) for c in re.findall(r"<t[hd][^>]*>(.*?)</t[hd]>", r, re.S)] for r in re.findall(r"<tr>(.*?)</tr>", table, re.S)]
    return [[r[rows[0].index(c)] for c in columns] for r in rows[1:] if len(r) == len(rows[0])]


def printed_bills(report):
    """The printed opening bills: supplier (as masked by the print, dashes taken out), invoice and amounts."""
    rows = report_rows(report, "BM_SUPP_CODE", "BD_SUPP_INV", "BD_GROSS_AMT", "BD_SALESTAX_AMT", "BD_DISC_AMT", "BD_NET_AMT")
    return [[r[0].replace("-", "")] + r[1:] for r in rows]


def test_supplier_opening_bills(admin):
    code = "96" + RUN[-4:] + "001"
    sql("INSERT IGNORE INTO AP_CUSTSUPPLIER (CST_CO_CODE, CST_TYPE, CST_CODE, CST_CODE_MASK, CST_TITLE, CST_LEVEL, CST_GRPDTL) "
        "VALUES ('0001', '2', '%s', '%s', 'Opening Supplier', 4, 'D')" % (code, code))
    # One bill, saved; then two more in one go while it is there.
    page = press(admin, press(admin, admin.get(OPENING), "Top_Edit"), "InsertRowBtn")
    page = press(admin, fill_bill(admin, page, code, "INV-1", "1500", "150", "100", "First bill"), "Top_Save")
    assert "Record Saved" in page.text
    page = press(admin, press(admin, admin.get(OPENING), "Top_Edit"), "InsertRowBtn")
    page = fill_bill(admin, page, code, "INV-2", "700", "70", "0", "Second bill")
    page = press(admin, page, "InsertRowBtn")
    assert [r[1] for r in bill_rows(page)[-2:]] == [code, ""]
    page = press(admin, fill_bill(admin, page, code, "INV-3", "300", "0", "0", "Third bill"), "Top_Save")
    assert "Record Saved" in page.text
    bills = [["INV-1", "1500.0000", "150.0000", "100.0000", "1550.0000", "First bill"],
             ["INV-2", "700.0000", "70.0000", "0.0000", "770.0000", "Second bill"],
             ["INV-3", "300.0000", "0.0000", "0.0000", "300.0000", "Third bill"]]
    assert sql("SELECT BD_SUPP_INV, BD_GROSS_AMT, BD_SALESTAX_AMT, BD_DISC_AMT, BD_NET_AMT, BD_NARR FROM AP_BILLMST "
               "JOIN AP_BILLDTL ON BD_CO_CODE = BM_CO_CODE AND BD_YEAR = BM_YEAR AND BD_NO = BM_NO "
               "WHERE BM_OPNBAL_TAG = 1 AND BM_SUPP_CODE = '%s' ORDER BY BD_SUPP_INV" % code) == bills
    # The bills load back on the screen and print, by range of suppliers and by suppliers ticked.
    shown = sorted(r[1:] for r in bill_rows(admin.get(OPENING)) if r[1] == code)
    assert shown == [[code, b[0]] + ["%.2f" % float(v) for v in b[1:5]] + [b[5]] for b in bills]
    printed = [[code] + b[:5] for b in bills]
    page = admin.get(OPENING)
    report = print_report(admin, page, "Pdfbtnok", {"FromCode$TextBox1": code, "ToCode$TextBox1": code})
    assert sorted(printed_bills(report)) == printed
    page = post(admin, page, {page.name_of("SelectRange"): "1"}, target=page.name_of("SelectRange") + "$1")
    page = post(admin, page, {page.name_of("RadgridsupplierGrid$ctl00$Filter$FilterTextBox_CST_CODE"): code},
                button=page.name_of("RadgridsupplierGrid$ctl00$Filter$Filter_CST_CODE"))
    report = print_report(admin, page, "Pdfbtnok", {"RadgridsupplierGrid$ctl00$r0$CheckBox1": "on"})
    assert sorted(printed_bills(report)) == printed
    # One loaded bill edited among the other rows keeps the rest of the bills as they were.
    page = press(admin, admin.get(OPENING), "Top_Edit")
    row = [r[0] for r in bill_rows(page) if r[1:3] == [code, "INV-2"]][0]
    for box, value in (("NarrTb", "Second bill edited"), ("grossamtTb", "800")):
        name = page.name_of("SupplierGrid$ctl00$%s$%s" % (row, box))
        page = post(admin, page, {name: value}, target=name)
    assert "Record Saved" in press(admin, page, "Top_Save").text
    bills[1] = ["INV-2", "800.0000", "70.0000", "0.0000", "870.0000", "Second bill edited"]
    assert sql("SELECT BD_SUPP_INV, BD_GROSS_AMT, BD_SALESTAX_AMT, BD_DISC_AMT, BD_NET_AMT, BD_NARR FROM AP_BILLMST "
               "JOIN AP_BILLDTL ON BD_CO_CODE = BM_CO_CODE AND BD_YEAR = BM_YEAR AND BD_NO = BM_NO "
               "WHERE BM_OPNBAL_TAG = 1 AND BM_SUPP_CODE = '%s' ORDER BY BD_SUPP_INV" % code) == bills
    # Delete Row removes the bill picked, also after one of its boxes was changed.
    page = press(admin, admin.get(OPENING), "Top_Edit")
    row = [r[0] for r in bill_rows(page) if r[1:3] == [code, "INV-3"]][0]
    page = post(admin, page, {page.name_of("SupplierGrid$ctl00$%s$NarrTb" % row): "To go"}, target=page.name_of("SupplierGrid$ctl00$%s$NarrTb" % row))
    page = post(admin, page, {page.name_of("SupplierGrid"): row[1:]}, button=page.name_of("DelRowBtn"))
    assert "Record Deleted Successfully" in page.text
    assert sql("SELECT BD_SUPP_INV FROM AP_BILLMST JOIN AP_BILLDTL ON BD_CO_CODE = BM_CO_CODE AND BD_YEAR = BM_YEAR AND BD_NO = BM_NO "
               "WHERE BM_OPNBAL_TAG = 1 AND BM_SUPP_CODE = '%s' ORDER BY BD_SUPP_INV" % code) == [["INV-1"], ["INV-2"]]


def test_supplier_opening_bill_needs_supplier(admin):
    page = admin.get(OPENING)
    page = press(admin, page, "Top_Edit")
    page = press(admin, page, "InsertRowBtn")
    page = press(admin, page, "Top_Save")
    assert "Select supplier code" in page.text


def note_rows(page):
    """The rows of the opening debit notes grid: row name, supplier, amount, narration."""
    rows = sorted(set(re.findall(r"DebitGrid\$ctl00\$(r\d+)\$", " ".join(n for n, _, _, _ in page.fields))), key=lambda r: int(r[1:]))
    values = dict((n, v) for n, _, v, _ in page.fields)
    return [[r] + [values.get(page.name_of("DebitGrid$ctl00$%s$%s" % (r, box)), "") for box in ("SupplierCode$TextBox1", "grossamtTb", "NarrTb")] for r in rows]


def fill_note(browser, page, row, code, gross, narration):
    """Fills the row of the debit notes grid as fill_bill does a bill's: the supplier (when given)
    double-clicked in its list, then the narration and the amount, each posting back."""
    name = lambda box: page.name_of("DebitGrid$ctl00$%s$%s" % (row, box))
    if code:
        page = post(browser, page, {name("SupplierCode$RadGrid1$ctl00$Filter$FilterTextBox_CST_CODE"): code},
                    button=name("SupplierCode$RadGrid1$ctl00$Filter$Filter_CST_CODE"))
        page = post(browser, page, target=name("SupplierCode$RadGrid1"), argument="FireCommand:DoubleClick:0")
    for box, value in (("NarrTb", narration), ("grossamtTb", gross)):
        page = post(browser, page, {name(box): value}, target=name(box))
    return page


def test_supplier_opening_debit_notes(admin):
    """Two debit notes added together are saved as two notes, each with its own amount; one of
    them edited among the other rows keeps the rest as they were."""
    code = "96" + RUN[-4:] + "002"
    sql("INSERT IGNORE INTO AP_CUSTSUPPLIER (CST_CO_CODE, CST_TYPE, CST_CODE, CST_CODE_MASK, CST_TITLE, CST_LEVEL, CST_GRPDTL) "
        "VALUES ('0001', '2', '%s', '%s', 'Debit Supplier', 4, 'D')" % (code, code))
    notes = lambda: sql("SELECT DND_GROSSAMT, DND_DESC FROM AP_DRCRNOTE_MST JOIN AP_DRCRNOTE_DTL ON DND_CO_CODE = DNM_CO_CODE AND DND_YEAR = DNM_YEAR "
                        "AND DND_NO = DNM_NO WHERE DNM_OPNBAL_TAG = 1 AND DND_CUST_CODE = '%s' ORDER BY DND_DESC" % code)
    page = press(admin, admin.get(OPENING), "Top_Edit")
    for gross, narration in (("400", "First note"), ("250", "Second note")):
        page = post(admin, page, {page.name_of("RadTabStrip"): "1"}, button=page.name_of("InsertRowBtn"))
        page = fill_note(admin, page, note_rows(page)[-1][0], code, gross, narration)
    assert "Record Saved" in press(admin, page, "Top_Save").text
    assert notes() == [["400.0000", "First note"], ["250.0000", "Second note"]]
    page = press(admin, admin.get(OPENING), "Top_Edit")
    row = [r[0] for r in note_rows(page) if r[1] == code and r[3] == "First note"][0]
    assert "Record Saved" in press(admin, fill_note(admin, page, row, None, "450", "First note edited"), "Top_Save").text
    assert notes() == [["450.0000", "First note edited"], ["250.0000", "Second note"]]
