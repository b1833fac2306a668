"""Receivables: customer types, customer opening balances, sales invoices and receipts, each
driven from its menu screen."""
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
    """Posts the page back with the button whose ID ends in button, as a browser does it."""
    return post(browser, page, dict((page.name_of(k), v) for k, v in (values or {}).items()), button=page.name_of(button))


def delete(browser, page, values=None):
    """Delete on the toolbar, then Yes on its confirmation."""
    page = click(browser, page, "Top_Delete", values)
    return click(browser, page, "Top_Delete_Yes")


def print_report(browser, page, button="btnPdf", values=None):
    """Print: the screen keeps the report under a key and opens the report viewer on it."""
    page = click(browser, page, button, values)
    key = re.search(r"showAlert\('([^']+)'\)", page.text).group(1)
    return browser.get("ReportViewer.aspx?key=" + urllib.parse.quote(key))


def row_index(page, text):
    """The data-index of the grid row showing text: what a click on the row selects."""
    for index, cells in re.findall(r'<tr[^>]*data-index="(\d+)"[^>]*>(.*?)</tr>', page.text, re.S):
        if ">%s<" % text in cells:
            return index
    raise AssertionError(text + " is not listed")


# 116. Customer types

def test_customer_types_add_edit_print_delete(admin):
    url = "AR/CustomerTypeAR.aspx?MnuCode=030103"
    page = admin.get(url)
    assert page.status == 200
    for code, desc in (("R" + RUN, "Retail"), ("W" + RUN, "Wholesale")):
        page = click(admin, page, "Top_New")
        page = click(admin, page, "Top_Save", {"Txt_Code": code, "Txt_description": desc, "Act_tag": "on"})
        assert "Customer Type Added Successfully" in page.text
    assert sql("SELECT CP_TYPE_CODE, CP_TYPEDESC, CP_ACTIVE FROM AP_CUSTOMER_TYPE WHERE CP_TYPE_CODE IN ('R%s', 'W%s') ORDER BY 1" % (RUN, RUN)) == \
        [["R" + RUN, "Retail", "1"], ["W" + RUN, "Wholesale", "1"]]
    report = print_report(admin, admin.get(url))
    assert "Wholesale" in report.text and "W" + RUN in report.text
    page = admin.get(url)
    page = click(admin, page, "Top_Edit", {"RadGrid1": row_index(page, "R" + RUN)})
    page = click(admin, page, "Top_Save", {"Txt_description": "Retail shops", "Act_tag": "on"})
    assert "Customer Type Updated Successfully" in page.text
    assert sql("SELECT CP_TYPEDESC FROM AP_CUSTOMER_TYPE WHERE CP_TYPE_CODE = 'R%s'" % RUN) == [["Retail shops"]]
    page = delete(admin, page, {"RadGrid1": row_index(page, "W" + RUN)})
    assert "Record Deleted Successfully" in page.text
    assert sql("SELECT COUNT(*) FROM AP_CUSTOMER_TYPE WHERE CP_TYPE_CODE = 'W%s'" % RUN) == [["0"]]


def test_customer_type_rules(admin):
    """A code twice, or no description, is refused; a type a customer has is not deleted;
    export lists the types."""
    url = "AR/CustomerTypeAR.aspx?MnuCode=030103"
    sql("INSERT INTO AP_CUSTOMER_TYPE (CP_CO_CODE, CP_TYPE_CODE, CP_TYPEDESC, CP_ACTIVE) VALUES ('0001', 'U%s', 'In use', '1')" % RUN)
    page = admin.get(url)
    page = click(admin, page, "Top_New")
    page = click(admin, page, "Top_Save", {"Txt_Code": "U" + RUN, "Txt_description": "Twice"})
    assert "PLease enter uniqe code." in page.text
    page = click(admin, page, "Top_Save", {"Txt_Code": "V" + RUN, "Txt_description": ""})
    assert "Please enter the Description" in page.text
    assert sql("SELECT CP_TYPEDESC FROM AP_CUSTOMER_TYPE WHERE CP_TYPE_CODE IN ('U%s', 'V%s')" % (RUN, RUN)) == [["In use"]]
    sql("INSERT INTO AP_CUSTSUPPLIER (CST_CO_CODE, CST_TYPE, CST_CODE, CST_TITLE, CS_CSTTYPE_CODE) "
        "VALUES ('0001', '1', 'U%s', 'Type user', 'U%s')" % (RUN, RUN))
    page = admin.get(url)
    page = delete(admin, page, {"RadGrid1": row_index(page, "U" + RUN)})
    assert "It can not be deleted" in page.text
    assert sql("SELECT COUNT(*) FROM AP_CUSTOMER_TYPE WHERE CP_TYPE_CODE = 'U%s'" % RUN) == [["1"]]
    exported = click(admin, admin.get(url), "Export")
    assert "U" + RUN in exported.text and "In use" in exported.text


def test_customer_type_new_stays_new_while_another_sign_in_edits(admin):
    """New saves a new type even when, in another sign-in, Edit is clicked on the screen meanwhile."""
    url = "AR/CustomerTypeAR.aspx?MnuCode=030103"
    page = click(admin, click(admin, admin.get(url), "Top_New"), "Top_Save", {"Txt_Code": "A" + RUN, "Txt_description": "First", "Act_tag": "on"})
    assert "Customer Type Added Successfully" in page.text
    page = click(admin, admin.get(url), "Top_New")
    other = Browser()
    sign_in(other, "admin", "admin123")
    there = other.get(url)
    click(other, there, "Top_Edit", {"RadGrid1": row_index(there, "A" + RUN)})
    page = click(admin, page, "Top_Save", {"Txt_Code": "B" + RUN, "Txt_description": "Second", "Act_tag": "on"})
    assert "Customer Type Added Successfully" in page.text
    assert sql("SELECT CP_TYPEDESC FROM AP_CUSTOMER_TYPE WHERE CP_TYPE_CODE = 'B%s'" % RUN) == [["Second"]]


def test_customer_type_edited_after_another_sign_in_deleted_it_is_not_reported_saved(admin):
    """Saving a type that another sign-in deleted while it was open for edit says it was not saved."""
    url = "AR/CustomerTypeAR.aspx?MnuCode=030103"
    page = click(admin, click(admin, admin.get(url), "Top_New"), "Top_Save", {"Txt_Code": "G" + RUN, "Txt_description": "Gone", "Act_tag": "on"})
    assert "Customer Type Added Successfully" in page.text
    page = admin.get(url)
    page = click(admin, page, "Top_Edit", {"RadGrid1": row_index(page, "G" + RUN)})
    other = Browser()
    sign_in(other, "admin", "admin123")
    there = other.get(url)
    assert "Record Deleted Successfully" in delete(other, there, {"RadGrid1": row_index(there, "G" + RUN)}).text
    page = click(admin, page, "Top_Save", {"Txt_description": "Gone meanwhile", "Act_tag": "on"})
    assert "Updated Successfully" not in page.text and "Record can not be saved" in page.text


# 117. Customer opening balances

OPENING = "AR/CustomerOpeningBalance.aspx?MnuCode=030201"


def invoice_rows(page):
    """The rows of the opening invoices grid: row name, customer, gross, sales tax, discount, net, narration."""
    rows = sorted(set(re.findall(r"GridCustomerBill\$ctl00\$(r\d+)\$", " ".join(n for n, _, _, _ in page.fields))), key=lambda r: int(r[1:]))
    values = dict((n, v) for n, _, v, _ in page.fields)
    return [[r] + [values.get(page.name_of("GridCustomerBill$ctl00$%s$%s" % (r, box)), "") for box in
                   ("SupplierCode$TextBox1", "grossamtTb", "SalesTaxTb", "DiscountTb", "NetAmtTb", "NarrTb")] for r in rows]


def fill_invoice(browser, page, code, gross, tax, discount, narration):
    """Fills the last row of the grid as a user does: the customer double-clicked in its list, then
    each box in turn, each posting back as it changes."""
    row = invoice_rows(page)[-1][0]
    name = lambda box: page.name_of("GridCustomerBill$ctl00$%s$%s" % (row, box))
    page = post(browser, page, {name("SupplierCode$RadGrid1$ctl00$Filter$FilterTextBox_CST_CODE"): code},
                button=name("SupplierCode$RadGrid1$ctl00$Filter$Filter_CST_CODE"))
    page = post(browser, page, target=name("SupplierCode$RadGrid1"), argument="FireCommand:DoubleClick:0")
    for box, value in (("NarrTb", narration), ("grossamtTb", gross), ("SalesTaxTb", tax), ("DiscountTb", discount)):
        page = post(browser, page, {name(box): value}, target=name(box))
    return page


def report_rows(report, *columns):
    """The rows of the report's table, the named columns of each."""
    table = re.search(r"<table[^>]*>(.*?)</table>", report.text, re.S).group(1)
    rows = [[html.unescape(c) for c in re.findall(r"<t[hd][^>]*>(.*?)</t[hd]>", r, re.S)] for r in re.findall(r"<tr>(.*?)</tr>", table, re.S)]
    return [[r[rows[0].index(c)] for c in columns] for r in rows[1:] if len(r) == len(rows[0])]


def test_customer_opening_invoices(admin):
    code = "90" + RUN[-4:] + "001"
    sql("INSERT IGNORE INTO AP_CUSTSUPPLIER (CST_CO_CODE, CST_TYPE, CST_CODE, CST_CODE_MASK, CST_TITLE, CST_LEVEL, CST_GRPDTL) "
        "VALUES ('0001', '1', '%s', '%s', 'Opening Customer', 4, 'D')" % (code, code))
    # One invoice, saved; then two more in one go while it is there.
    page = click(admin, click(admin, admin.get(OPENING), "Top_Edit"), "InsertRowBtn")
    page = click(admin, fill_invoice(admin, page, code, "1500", "150", "100", "First invoice"), "Top_Save")
    assert "Customer Bill Record Saved" in page.text
    page = click(admin, click(admin, admin.get(OPENING), "Top_Edit"), "InsertRowBtn")
    page = fill_invoice(admin, page, code, "700", "70", "0", "Second invoice")
    page = click(admin, page, "InsertRowBtn")
    page = click(admin, fill_invoice(admin, page, code, "300", "30", "0", "Third invoice"), "Top_Save")
    assert "Customer Bill Record Saved" in page.text
    invoices = [["1500.0000", "150.0000", "100.0000", "1550.0000", "First invoice"],
                ["700.0000", "70.0000", "0.0000", "770.0000", "Second invoice"],
                ["300.0000", "30.0000", "0.0000", "330.0000", "Third invoice"]]
    assert sql("SELECT ID_GROSSAMT, ID_SALESTAX_AMT, ID_DISC_AMT, ID_NETAMT, ID_NARR FROM ACR_INVMST "
               "JOIN ACR_INVDTL ON ID_CO_CODE = IM_CO_CODE AND ID_YEAR = IM_YEAR AND ID_NO = IM_NO "
               "WHERE IM_OPENBAL_TAG = 1 AND IM_CUST_CODE = '%s' ORDER BY ID_NARR" % code) == invoices
    # They load back on the screen and print for the customer.
    shown = sorted(r[1:] for r in invoice_rows(admin.get(OPENING)) if r[1] == code)
    assert shown == sorted([code] + ["%.2f" % float(v) for v in i[:4]] + [i[4]] for i in invoices)
    report = print_report(admin, admin.get(OPENING), "Pdfbtnok", {"FromCode$TextBox1": code, "ToCode$TextBox1": code})
    assert sorted(r[1:] for r in report_rows(report, "IM_CUST_CODE", "ID_GROSSAMT", "ID_NETAMT")) == \
        sorted(["%s" % i[0], i[3]] for i in invoices)


def test_customer_opening_invoice_needs_customer(admin):
    page = click(admin, click(admin, admin.get(OPENING), "Top_Edit"), "InsertRowBtn")
    page = click(admin, page, "Top_Save")
    assert "Select Customer code" in page.text


def test_customer_opening_invoice_of_gross_only_with_credit_days(admin, sales):
    """Credit days typed on a row leave its boxes open; a gross with no tax or discount is its net,
    stored and printed."""
    customer = CUSTOMERS[0][:6] + "003"
    new_customer(admin, customer, "Gamma Stores", DEBTORS)
    page = click(admin, click(admin, admin.get(OPENING), "Top_Edit"), "InsertRowBtn")
    row = invoice_rows(page)[-1][0]
    name = lambda box: page.name_of("GridCustomerBill$ctl00$%s$%s" % (row, box))
    page = post(admin, page, {name("SupplierCode$RadGrid1$ctl00$Filter$FilterTextBox_CST_CODE"): customer},
                button=name("SupplierCode$RadGrid1$ctl00$Filter$Filter_CST_CODE"))
    page = post(admin, page, target=name("SupplierCode$RadGrid1"), argument="FireCommand:DoubleClick:0")
    page = post(admin, page, {name("CreditDaysTb"): "30"}, target=name("CreditDaysTb"))
    assert "does not belong to table" not in page.text and name("grossamtTb") not in disabled(page)
    for box, value in (("NarrTb", "Gross only"), ("grossamtTb", "3000")):
        page = post(admin, page, {name(box): value}, target=name(box))
    page = click(admin, page, "Top_Save")
    assert "Customer Bill Record Saved" in page.text
    assert sql("SELECT ID_GROSSAMT, ID_NETAMT FROM ACR_INVMST JOIN ACR_INVDTL ON ID_CO_CODE = IM_CO_CODE AND ID_YEAR = IM_YEAR AND ID_NO = IM_NO "
               "WHERE IM_OPENBAL_TAG = 1 AND IM_CUST_CODE = '%s'" % customer) == [["3000.0000", "3000.0000"]]
    report = print_report(admin, admin.get(OPENING), "Pdfbtnok", {"FromCode$TextBox1": customer, "ToCode$TextBox1": customer})
    assert report_rows(report, "ID_NETAMT") == [["3000.0000"]]


def fill_credit(browser, page, code, gross, narration):
    """Fills the last row of the credit voucher grid: the customer double-clicked in its list, then
    the amount and narration, each posting back as it changes."""
    rows = sorted(set(re.findall(r"GridCreditVchr\$ctl00\$(r\d+)\$", " ".join(n for n, _, _, _ in page.fields))), key=lambda r: int(r[1:]))
    name = lambda box: page.name_of("GridCreditVchr$ctl00$%s$%s" % (rows[-1], box))
    page = post(browser, page, {name("SupplierCode$RadGrid1$ctl00$Filter$FilterTextBox_CST_CODE"): code},
                button=name("SupplierCode$RadGrid1$ctl00$Filter$Filter_CST_CODE"))
    page = post(browser, page, target=name("SupplierCode$RadGrid1"), argument="FireCommand:DoubleClick:0")
    for box, value in (("NarrTb", narration), ("grossamtTb", gross)):
        page = post(browser, page, {name(box): value}, target=name(box))
    return page


def test_customer_opening_credit_vouchers_added_together_are_all_saved(admin):
    """A second credit voucher row added while the first is on the grid is saved as a new voucher
    too, not taken for an edit of a stored one."""
    code = "90" + RUN[-4:] + "002"
    sql("INSERT IGNORE INTO AP_CUSTSUPPLIER (CST_CO_CODE, CST_TYPE, CST_CODE, CST_CODE_MASK, CST_TITLE, CST_LEVEL, CST_GRPDTL) "
        "VALUES ('0001', '1', '%s', '%s', 'Credit Customer', 4, 'D')" % (code, code))
    page = click(admin, admin.get(OPENING), "Top_Edit")
    page = post(admin, page, {page.name_of("RadTabStrip"): "1"}, button=page.name_of("InsertRowBtn"))
    page = fill_credit(admin, page, code, "400", "First credit")
    page = post(admin, page, {page.name_of("RadTabStrip"): "1"}, button=page.name_of("InsertRowBtn"))
    page = click(admin, fill_credit(admin, page, code, "250", "Second credit"), "Top_Save")
    assert "Credit Voucher Record Saved" in page.text
    assert sql("SELECT DND_GROSSAMT, DND_DESC FROM AR_DRCRNOTE_MST JOIN AR_DRCRNOTE_DTL ON DND_CO_CODE = DNM_CO_CODE AND DND_YEAR = DNM_YEAR "
               "AND DND_NO = DNM_NO WHERE DNM_OPNBAL_TAG = 1 AND DND_CUST_CODE = '%s' ORDER BY DND_DESC" % code) == \
        [["400.0000", "First credit"], ["250.0000", "Second credit"]]


def test_customer_opening_credit_row_typed_in_then_insert_row_adds_a_credit_row(admin):
    """A narration typed on the first credit voucher row and Insert Row clicked straight after adds
    the row to the credit voucher grid, the tab shown, not to the invoice grid."""
    rows = lambda page, grid: len(set(re.findall(grid + r"\$ctl00\$(r\d+)\$", " ".join(n for n, _, _, _ in page.fields))))
    page = click(admin, admin.get(OPENING), "Top_Edit")
    page = post(admin, page, {page.name_of("RadTabStrip"): "1"}, button=page.name_of("InsertRowBtn"))
    credits, invoices = rows(page, "GridCreditVchr"), rows(page, "GridCustomerBill")
    page = post(admin, page, {page.name_of("RadTabStrip"): "1", page.name_of("GridCreditVchr$ctl00$r0$NarrTb"): "Typed " + RUN},
                button=page.name_of("InsertRowBtn"))
    assert [rows(page, "GridCreditVchr"), rows(page, "GridCustomerBill")] == [credits + 1, invoices]


# 118. Sales invoices

INVOICES = "AR/Invoice.aspx?MnuCode=030202"
# Receivable, sales, sales tax payable and discount accounts; two customers and a product.
DEBTORS, SALES, STAX, DISCOUNT = "12010010001", "41010010002", "22010010001", "51010010002"
CUSTOMERS = ["91" + RUN[-4:] + "001", "91" + RUN[-4:] + "002"]
PRODUCT = "6" + RUN[-1] + "001"
CUSTOMER_SETUP, PRODUCTS = "AP/Supplier_Setup.aspx?app=AR&MnuCode=020102", "AP/ProductSetUp.aspx?MnuCode=020107&app=AR"


def masked(code):
    """An account code as the chart of accounts keeps its mask: 2-2-3-4 digits."""
    return "-".join((code[:2], code[2:4], code[4:7], code[7:]))


def new_customer(browser, code, title, account, group=False):
    """New on the Customers screen, the code, title and tax registration typed, the linked account
    picked in its list (shown with its dashes), then Save; nothing when the customer is there."""
    if sql("SELECT 1 FROM AP_CUSTSUPPLIER WHERE CST_TYPE = '1' AND CST_CODE = '%s'" % code):
        return
    page = pick(browser, click(browser, browser.get(CUSTOMER_SETUP), "Top_New"), "CST_LNKCODE", "CA_ACC_CODE", account)
    page = click(browser, page, "Top_Save", {"CST_CODE": code, "CST_TITLE": title, "CST_ACTIVE": "on", "GrpDtl": "group" if group else "details",
                                             "CST_TAXREGISTRATION": "R-" + code})
    assert "Activity has been performed Successfully" in page.text, re.findall(r'lblMessage"[^>]*>([^<]*)<', page.text)


@pytest.fixture(scope="module")
def sales():
    """The accounts (and the groups above them, each with its code masked as the chart of accounts
    keeps it) the invoices use; two customers, linked to the
    receivable account picked in its list, entered on the Customers screen, and a product with its
    sales, discount and sales tax accounts entered on the Products screen; no sales invoices of
    earlier runs. Invoices are numbered from the document setup (document 206), making vouchers of
    type SI. The GL vouchers made, and their types, go again at the end."""
    for code, title in (("12", "Receivables"), ("22", "Current Liabilities"), ("42", "Other Revenue")):
        sql("INSERT IGNORE INTO GL_CHARTOFACC (CA_CO_CODE, CA_SITE_CODE, CA_ACC_CODE, CA_ACC_CODE_MASK, CA_TITLE, CA_TYPE, CA_LVL, CA_NATURE, CA_ACCOUNT_TYPE, "
            "CA_ACTIVE_TAG) VALUES ('0001', '0001', '%s', '%s', '%s', '1', 1, '1', '0', '1')" % (code, code, title))
    for code, title, nature in ((DEBTORS, "Trade Debtors", "1"), (SALES, "Product Sales", "3"), (STAX, "Sales Tax Payable", "1"), (DISCOUNT, "Discount Allowed", "2")):
        sql("REPLACE INTO GL_CHARTOFACC (CA_CO_CODE, CA_SITE_CODE, CA_ACC_CODE, CA_ACC_CODE_MASK, CA_TITLE, CA_TYPE, CA_LVL, CA_NATURE, CA_ACCOUNT_TYPE, "
            "CA_ACTIVE_TAG) VALUES ('0001', '0001', '%s', '%s', '%s', '2', 4, '%s', '0', '1')" % (code, masked(code), title, nature))
    browser = Browser()
    sign_in(browser, "admin", "admin123")
    new_customer(browser, CUSTOMERS[0][:6], "Alpha and Beta", DEBTORS, group=True)
    for code, title in zip(CUSTOMERS, ("Alpha Traders", "Beta Stores")):
        new_customer(browser, code, title, DEBTORS)
    if not sql("SELECT 1 FROM AP_PRODUCT WHERE PROD_CODE = '%s'" % PRODUCT):
        page = click(browser, browser.get(PRODUCTS), "Top_New")
        page = click(browser, page, "Top_Save", {"CodeTb": PRODUCT[:2], "DescTb": "Widgets"})
        page = click(browser, click(browser, page, "Top_New"), "Top_Save", {"CodeTb": PRODUCT, "DescTb": "Widget", "DebPurChcklst$TextBox1": SALES,
                                                                             "DebChcklst$TextBox1": DISCOUNT, "SalesTaxChcklst$TextBox1": STAX})
        assert "Product Added Successfully" in page.text
    yield
    # The GL vouchers the invoices and customer vouchers made, and their types, go again, so that
    # the GL screens and reports that follow see their own only.
    sql("DELETE FROM GL_VCHRDETAIL WHERE VD_VCHR_TYPE IN ('SI', 'DV', 'CV'); DELETE FROM GL_VCHRMASTER WHERE VM_VCHR_TYPE IN ('SI', 'DV', 'CV'); "
        "DELETE FROM GL_VCHRTYPEUSER WHERE VTU_CODE IN ('DV', 'CV'); DELETE FROM GL_VCHRTYPE WHERE VT_CODE IN ('DV', 'CV')")


def new_invoice(browser, customer, qty, rate, discount, tax, narration):
    """New, then the customer double-clicked in its list and one line filled in as the screen's
    script totals it; the page as it is before Save."""
    page = click(browser, browser.get(INVOICES), "Top_New")
    name = lambda box: page.name_of("txt_SupplierCheckList$" + box)
    page = post(browser, page, {name("RadGrid1$ctl00$Filter$FilterTextBox_CST_CODE"): customer}, button=name("RadGrid1$ctl00$Filter$Filter_CST_CODE"))
    page = post(browser, page, target=page.name_of("txt_SupplierCheckList$RadGrid1"), argument="FireCommand:DoubleClick:0")
    amount = qty * rate
    net = amount - discount + tax
    values = {"datePicker_DateMst$dateInput": "2026-07-20", "dropDown_Currency": "0001", "dropDown_VoucherType": "SI",
              "txt_Narration": narration, "txt_ProductList$TextBox1": PRODUCT, "txt_qty": str(qty), "txt_rate": str(rate), "txt_amt": str(amount),
              "txt_discountAmt": str(discount), "txt_salesTaxAmt": str(tax), "txt_netAmt": str(net), "txt_narration": narration,
              "txt_netTotal": str(net), "txt_salesTax": str(tax), "txt_totalDiscount": str(discount)}
    return page, dict((page.name_of(k), v) for k, v in values.items())


def test_sales_invoice_line_deleted_and_not_saved_stays_when_another_invoice_is_saved(admin, sales):
    """A line deleted on one invoice, not saved, stays when another invoice opened on the screen in
    a second tab is saved."""
    customer = CUSTOMERS[0][:6] + "004"
    new_customer(admin, customer, "Delta Stores", DEBTORS)
    numbers = []
    for narration in ("Kept line", "Saved after"):
        page, values = new_invoice(admin, customer, 1, 100, 0, 0, narration)
        assert "Operation Performed Successfully" in post(admin, page, values, button=page.name_of("Top_Save")).text
        numbers.append(sql("SELECT MAX(IM_NO) FROM ACR_INVMST WHERE IM_CUST_CODE = '%s'" % customer)[0][0])
    first, second = admin.get(INVOICES), admin.get(INVOICES)
    # In the first tab the first invoice is edited: a line added, its stored line deleted, not saved.
    page = click(admin, click(admin, first, "Top_Edit", {"RadGridInvoice": row_index(first, numbers[0])}), "btn_AddRow")
    post(admin, page, target=page.postback_target("ctl02$lnk_Delete"))
    # In the second the other invoice is opened and saved.
    page = click(admin, second, "Top_Edit", {"RadGridInvoice": row_index(second, numbers[1])})
    assert "Operation Performed Successfully" in click(admin, page, "Top_Save").text
    assert sql("SELECT ID_NO, ID_NARR FROM ACR_INVDTL WHERE ID_NO IN ('%s', '%s') ORDER BY ID_NO" % tuple(numbers)) == \
        [[numbers[0], "Kept line"], [numbers[1], "Saved after"]]


def test_sales_invoices_make_their_vouchers_and_are_verified_and_posted(admin, sales):
    for customer, qty, rate, discount, tax, narration in ((CUSTOMERS[0], 10, 100, 50, 170, "Ten widgets"), (CUSTOMERS[1], 4, 250, 0, 100, "Four widgets")):
        page, values = new_invoice(admin, customer, qty, rate, discount, tax, narration)
        page = post(admin, page, values, button=page.name_of("Top_Save"))
        assert "Operation Performed Successfully" in page.text, re.findall(r'lblMessage"[^>]*>([^<]*)<', page.text)
    invoices = sql("SELECT IM_NO, IM_CUST_CODE, IM_DT, IM_VCHR_TYPE, IM_TOTAL_AMT, IM_NARR FROM ACR_INVMST WHERE IM_CUST_CODE IN ('%s', '%s') ORDER BY IM_NO" % tuple(CUSTOMERS))
    assert [i[1:] for i in invoices] == [[CUSTOMERS[0], "2026-07-20 00:00:00", "SI", "1120.0000", "Ten widgets"],
                                          [CUSTOMERS[1], "2026-07-20 00:00:00", "SI", "1100.0000", "Four widgets"]]
    assert re.fullmatch(r"OI\d{6}", invoices[0][0]) and int(invoices[1][0][2:]) == int(invoices[0][0][2:]) + 1
    assert sql("SELECT ID_PRD_CODE, ID_QTY, ID_RATE, ID_GROSSAMT, ID_DISC_AMT, ID_SALESTAX_AMT, ID_NETAMT FROM ACR_INVDTL WHERE ID_NO = '%s'" % invoices[0][0]) == \
        [[PRODUCT, "10.0000", "100.0000", "1000.0000", "50.0000", "170.0000", "1120.0000"]]
    # The voucher of the first invoice: sales and tax credited, discount and the customer debited.
    voucher = sql("SELECT VT_VCHR_TYPE, VT_VCHR_NO FROM GL_VCHRTRACK WHERE VT_DS_DOCNO = 206 AND VT_DOC_NO = '%s'" % invoices[0][0])
    assert len(voucher) == 1 and voucher[0][0] == "SI"
    assert sql("SELECT VM_DT, VM_DESC FROM GL_VCHRMASTER WHERE VM_VCHR_TYPE = 'SI' AND VM_NO = '%s'" % voucher[0][1]) == [["2026-07-20 00:00:00", "Ten widgets"]]
    assert sql("SELECT VD_ACC_CODE, VD_DR_AMT, VD_CR_AMT, VD_REF FROM GL_VCHRDETAIL WHERE VD_VCHR_TYPE = 'SI' AND VD_VCHR_NO = '%s' ORDER BY VD_TRANS_NO" % voucher[0][1]) == \
        [[SALES, "0.0000", "1000.0000", invoices[0][0]], [DISCOUNT, "50.0000", "0.0000", invoices[0][0]],
         [STAX, "0.0000", "170.0000", invoices[0][0]], [DEBTORS, "1120.0000", "0.0000", invoices[0][0]]]
    # The product keeps the sales tax account typed, the customer the raw code of its account.
    assert sql("SELECT PROD_STPAY_ACC FROM AP_PRODUCT WHERE PROD_CODE = '%s'" % PRODUCT) == [[STAX]]
    assert sql("SELECT CST_LNKCODE FROM AP_CUSTSUPPLIER WHERE CST_CODE = '%s'" % CUSTOMERS[0]) == [[DEBTORS]]
    # Edit opens the second invoice from the list with its voucher.
    page = admin.get(INVOICES)
    page = click(admin, page, "Top_Edit", {"RadGridInvoice": row_index(page, invoices[1][0])})
    fields = page.form_values()
    assert page.status == 200 and [fields.get(page.name_of(box)) for box in ("txt_No", "txt_VoucherType")] == [invoices[1][0], "SI"], \
        [(k, v) for k, v in fields.items() if "txt_" in k]
    # Saved again, it keeps its voucher, with its lines once.
    assert "Operation Performed Successfully" in click(admin, page, "Top_Save").text
    voucher = sql("SELECT VT_VCHR_NO FROM GL_VCHRTRACK WHERE VT_DS_DOCNO = 206 AND VT_DOC_NO = '%s'" % invoices[1][0])[0][0]
    assert sql("SELECT VM_DESC FROM GL_VCHRMASTER WHERE VM_VCHR_TYPE = 'SI' AND VM_NO = '%s'" % voucher) == [["Four widgets"]]
    assert sql("SELECT VD_ACC_CODE, VD_DR_AMT, VD_CR_AMT FROM GL_VCHRDETAIL WHERE VD_VCHR_TYPE = 'SI' AND VD_VCHR_NO = '%s' ORDER BY VD_TRANS_NO" % voucher) == \
        [[SALES, "0.0000", "1000.0000"], [STAX, "0.0000", "100.0000"], [DEBTORS, "1100.0000", "0.0000"]]
    # Verify, then post, the first invoice from the list.
    page = admin.get(INVOICES)
    page = click(admin, page, "Top_Verify", {"RadGridInvoice": row_index(page, invoices[0][0])})
    assert "Invoice marked verified successfully." in page.text
    page = click(admin, page, "Top_Post", {"RadGridInvoice": row_index(page, invoices[0][0])})
    assert "Invoice marked posted successfully." in page.text
    assert sql("SELECT IM_NO, IM_VER_TAG, IM_PST_TAG FROM ACR_INVMST WHERE IM_CUST_CODE IN ('%s', '%s') ORDER BY IM_NO" % tuple(CUSTOMERS)) == \
        [[invoices[0][0], "1", "1"], [invoices[1][0], "0", "0"]]


def invoice_numbering(browser, auto):
    """Document setup: the sales invoices' type (document 206, type 1) edited to be numbered
    automatically or, its box left unticked, by hand."""
    page = browser.get("AP/DocumentSetup.aspx?app=AR&MnuCode=020106")
    page = post(browser, page, {page.name_of("Grid_MasterDocs$ctl00$Filter$FilterTextBox_DS_DOCNO"): "206"},
                button=page.name_of("Grid_MasterDocs$ctl00$Filter$Filter_DS_DOCNO"))
    for grid, text in (("Grid_MasterDocs", "Customer Opening Invoice"), ("DocSetup_Grid", "Opening Invoice")):
        index = row_index(page, text)
        page = post(browser, page, {page.name_of(grid): index}, target=page.name_of(grid), argument="RowClick:" + index)
    page = click(browser, page, "Top_Edit")
    box = page.name_of("chk_AutoGeneration")
    page.fields = [f for f in page.fields if f[0] != box]
    page = post(browser, page, {box: "on"} if auto else {}, button=page.name_of("Top_Save"))
    assert "Document Updated Successfully" in page.text


def test_sales_invoice_numbered_by_hand_is_edited_and_saved(admin, sales):
    """With invoices numbered by hand, an invoice opened by Edit is saved under its own number."""
    customer = CUSTOMERS[0][:6] + "005"
    new_customer(admin, customer, "Epsilon Stores", DEBTORS)
    page, values = new_invoice(admin, customer, 2, 100, 0, 0, "Numbered by hand")
    assert "Operation Performed Successfully" in post(admin, page, values, button=page.name_of("Top_Save")).text
    number = sql("SELECT IM_NO FROM ACR_INVMST WHERE IM_CUST_CODE = '%s'" % customer)[0][0]
    invoice_numbering(admin, False)
    try:
        page = admin.get(INVOICES)
        page = click(admin, page, "Top_Edit", {"RadGridInvoice": row_index(page, number)})
        page = click(admin, page, "Top_Save", {"txt_Narration": "Edited by hand"})
        assert "Operation Performed Successfully" in page.text, re.findall(r'lblMessage"[^>]*>([^<]*)<', page.text)
        assert sql("SELECT IM_NARR FROM ACR_INVMST WHERE IM_NO = '%s'" % number) == [["Edited by hand"]]
        # A new invoice is saved under the number typed for it.
        page, values = new_invoice(admin, customer, 1, 100, 0, 0, "New by hand")
        values[page.name_of("txt_No")] = "H" + RUN
        assert "Operation Performed Successfully" in post(admin, page, values, button=page.name_of("Top_Save")).text
        assert sql("SELECT IM_NARR FROM ACR_INVMST WHERE IM_NO = 'H%s'" % RUN) == [["New by hand"]]
    finally:
        invoice_numbering(admin, True)
        # The invoice numbered by hand goes again, so that numbers made later follow the others.
        sql("DELETE FROM GL_VCHRTRACK WHERE VT_DS_DOCNO = 206 AND VT_DOC_NO = 'H{0}'; DELETE FROM ACR_INVDTL WHERE ID_NO = 'H{0}'; "
            "DELETE FROM ACR_INVMST WHERE IM_NO = 'H{0}'".format(RUN))


def test_sales_invoice_needs_a_quantity(admin, sales):
    count = sql("SELECT COUNT(*) FROM ACR_INVMST")
    page, values = new_invoice(admin, CUSTOMERS[0], 0, 100, 0, 0, "No quantity")
    page = post(admin, page, values, button=page.name_of("Top_Save"))
    assert "Please enter valid qty." in page.text
    assert sql("SELECT COUNT(*) FROM ACR_INVMST") == count


# 120. Customer debit vouchers

DEBIT_VOUCHERS = "AR/DVoucherCustomer.aspx?MnuCode=030204"
OTHER_INCOME = "42010010001"


@pytest.fixture(scope="module")
def customer_vouchers(sales):
    """Voucher types DV and CV, made on the Voucher Types screen where admin gives himself the
    right to enter them on its authority tab, and the income account the debit vouchers' lines
    credit. Debit vouchers (document 202) and credit vouchers (document 203) are numbered as the
    database ships them."""
    sql("REPLACE INTO GL_CHARTOFACC (CA_CO_CODE, CA_SITE_CODE, CA_ACC_CODE, CA_ACC_CODE_MASK, CA_TITLE, CA_TYPE, CA_LVL, CA_NATURE, CA_ACCOUNT_TYPE, "
        "CA_ACTIVE_TAG) VALUES ('0001', '0001', '%s', '%s', 'Other Income', '2', 4, '3', '0', '1')" % (OTHER_INCOME, masked(OTHER_INCOME)))
    browser = Browser()
    sign_in(browser, "admin", "admin123")
    for code, title in (("DV", "Customer Debit"), ("CV", "Customer Credit")):
        page = click(browser, browser.get("GL/IVoucherType.aspx?MnuCode=010114"), "Top_New")
        add = page.name_of("lnkAddDateWise")
        page = post(browser, page, {page.name_of("RadTabStrip1"): "2", add + ".x": "1", add + ".y": "1"})
        for control, value in (("rdpVTU_USRID", "admin"), ("CHKModify", "on")):
            name = [n for n, _, _, _ in page.fields if n.endswith(control)][-1]
            page = post(browser, page, {name: value}, target=name)
        page = click(browser, page, "Top_Save", {"txtID": code, "txtCode": code, "txtDescription": title, "ddlCurrency": "0001", "chkActive": "on"})
        assert "Voucher-Type Created Successfully" in page.text
    assert sql("SELECT VTU_CODE, VTU_USRID, VTU_ALLOWMODIFY FROM GL_VCHRTYPEUSER WHERE VTU_USRID = 'admin' AND VTU_CODE IN ('CV', 'DV') ORDER BY 1") == [["CV", "admin", "1"], ["DV", "admin", "1"]]
    yield


def pick(browser, page, control, column, code):
    """Filters a pick list grid by the code and double-clicks the first row, as a user does."""
    name = lambda box: page.name_of(control + "$" + box)
    page = post(browser, page, {name("RadGrid1$ctl00$Filter$FilterTextBox_" + column): code}, button=name("RadGrid1$ctl00$Filter$Filter_" + column))
    return post(browser, page, target=page.name_of(control + "$RadGrid1"), argument="FireCommand:DoubleClick:0")


def new_customer_voucher(browser, url, customer, account, amount, line_amount, narration, values=None):
    """New, the customer and the line's account picked, the amounts typed; the page before Save."""
    page = click(browser, browser.get(url), "Top_New")
    page = post(browser, page, {page.name_of("VCHR_DROP"): "DV" if url == DEBIT_VOUCHERS else "CV"}, target=page.name_of("VCHR_DROP"))
    page = pick(browser, page, "SupplierCheckList", "CST_CODE", customer)
    page = pick(browser, page, "row_ChartOfAccountCheckList", "CA_ACC_CODE", account)
    values = dict({"AMOUNT_TXT": amount, "TXT_gross_amt": line_amount, "TXT_net_amt": line_amount, "TXT_desc": narration, "NARATION_TXT": narration}, **(values or {}))
    return page, dict((page.name_of(k), v) for k, v in values.items())


def test_customer_debit_voucher_makes_its_voucher(admin, customer_vouchers):
    page, values = new_customer_voucher(admin, DEBIT_VOUCHERS, CUSTOMERS[1], OTHER_INCOME, "500", "500", "Late payment charge")
    page = post(admin, page, values, button=page.name_of("Top_Save"))
    assert "Vocuher Save successfully" in page.text, re.findall(r'lblMessage"[^>]*>([^<]*)<', page.text)
    notes = sql("SELECT DNM_NO, DNM_TYPE, DNM_AMOUNT, DNM_VCHR_TYPE, DND_DCN_GL_ACC_CODE, DND_GROSSAMT FROM AR_DRCRNOTE_MST JOIN AR_DRCRNOTE_DTL "
                "ON DND_CO_CODE = DNM_CO_CODE AND DND_YEAR = DNM_YEAR AND DND_NO = DNM_NO WHERE DNM_CUST_CODE = '%s' AND DNM_TYPE = '1'" % CUSTOMERS[1])
    assert [n[1:] for n in notes] == [["1", "500.0000", "DV", OTHER_INCOME, "500.0000"]] and re.fullmatch(r"DV\d{6}", notes[0][0])
    voucher = sql("SELECT VT_VCHR_TYPE, VT_VCHR_NO FROM GL_VCHRTRACK WHERE VT_DS_DOCNO = 202 AND VT_DOC_NO = '%s'" % notes[0][0])
    assert len(voucher) == 1 and voucher[0][0] == "DV"
    assert sql("SELECT VD_ACC_CODE, VD_DR_AMT, VD_CR_AMT FROM GL_VCHRDETAIL WHERE VD_VCHR_TYPE = 'DV' AND VD_VCHR_NO = '%s' ORDER BY VD_TRANS_NO" % voucher[0][1]) == \
        [[DEBTORS, "500.0000", "0.0000"], [OTHER_INCOME, "0.0000", "500.0000"]]
    assert sql("SELECT VM_DESC FROM GL_VCHRMASTER WHERE VM_VCHR_TYPE = 'DV' AND VM_NO = '%s'" % voucher[0][1]) == [["Late payment charge"]]
    # Edited from the list to 600 with sales tax at 10% (60, on the tax account picked for the line)
    # and saved, the voucher holds the new lines once, the tax amount credited, still balanced.
    page = admin.get(DEBIT_VOUCHERS)
    page = click(admin, page, "Top_Edit", {"grd_Vchrs": row_index(page, notes[0][0])})
    # Undone and opened by Edit a second time, it shows again, with no error.
    page = click(admin, page, "Top_Undo")
    page = click(admin, page, "Top_Edit", {"grd_Vchrs": row_index(page, notes[0][0])})
    assert not any(re.findall(r'lblMessage"[^>]*>([^<]*)<', page.text)), re.findall(r'lblMessage"[^>]*>([^<]*)<', page.text)
    assert "Late payment charge" in page.text[page.text.find("glVchDetail"):]
    page = pick(admin, page, "row_ChartOfAccountCheckList_STAX", "CA_ACC_CODE", STAX)
    page = click(admin, page, "Top_Save", {"AMOUNT_TXT": "660", "TXT_gross_amt": "600", "TXT_sale_tax_rate": "10", "TXT_sale_tax_amt": "60", "TXT_net_amt": "660"})
    assert "Vocuher Edit successfully" in page.text, re.findall(r'lblMessage"[^>]*>([^<]*)<', page.text)
    assert sql("SELECT VD_ACC_CODE, VD_DR_AMT, VD_CR_AMT FROM GL_VCHRDETAIL WHERE VD_VCHR_TYPE = 'DV' AND VD_VCHR_NO = '%s' ORDER BY VD_TRANS_NO" % voucher[0][1]) == \
        [[DEBTORS, "660.0000", "0.0000"], [OTHER_INCOME, "0.0000", "600.0000"], [STAX, "0.0000", "60.0000"]]
    assert sql("SELECT VM_DESC FROM GL_VCHRMASTER WHERE VM_VCHR_TYPE = 'DV' AND VM_NO = '%s'" % voucher[0][1]) == [["Late payment charge"]]
    # A voucher of two lines, deleted from the list, leaves the list and the database.
    page, _ = new_customer_voucher(admin, DEBIT_VOUCHERS, CUSTOMERS[1], OTHER_INCOME, "100", "60", "Two lines")
    page = pick(admin, click(admin, page, "btn_AddRow"), "ctl03$row_ChartOfAccountCheckList", "CA_ACC_CODE", OTHER_INCOME)
    page = click(admin, page, "Top_Save", {"AMOUNT_TXT": "100", "NARATION_TXT": "Two lines", "ctl02$TXT_gross_amt": "60", "ctl02$TXT_net_amt": "60",
                                           "ctl02$TXT_desc": "First", "ctl03$TXT_gross_amt": "40", "ctl03$TXT_net_amt": "40", "ctl03$TXT_desc": "Second"})
    assert "Vocuher Save successfully" in page.text, re.findall(r'lblMessage"[^>]*>([^<]*)<', page.text)
    number = sql("SELECT DNM_NO FROM AR_DRCRNOTE_MST WHERE DNM_CUST_CODE = '%s' AND DNM_TYPE = '1' AND DNM_NO <> '%s'" % (CUSTOMERS[1], notes[0][0]))[0][0]
    assert sql("SELECT COUNT(*) FROM AR_DRCRNOTE_DTL WHERE DND_NO = '%s' AND DND_TYPE = '1'" % number) == [["2"]]
    voucher = sql("SELECT VT_VCHR_NO FROM GL_VCHRTRACK WHERE VT_DS_DOCNO = 202 AND VT_DOC_NO = '%s'" % number)[0][0]
    page = admin.get(DEBIT_VOUCHERS)
    page = delete(admin, page, {"grd_Vchrs": row_index(page, number)})
    assert "Voucher Delete successfully" in page.text and ">%s<" % number not in page.text
    assert sql("SELECT COUNT(*) FROM AR_DRCRNOTE_MST WHERE DNM_NO = '%s' AND DNM_TYPE = '1'" % number) == [["0"]]
    assert sql("SELECT COUNT(*) FROM GL_VCHRMASTER WHERE VM_VCHR_TYPE = 'DV' AND VM_NO = '%s'" % voucher) == [["0"]]


def test_customer_debit_voucher_amount_must_match_its_lines(admin, customer_vouchers):
    count = sql("SELECT COUNT(*) FROM AR_DRCRNOTE_MST")
    page, values = new_customer_voucher(admin, DEBIT_VOUCHERS, CUSTOMERS[0], OTHER_INCOME, "400", "500", "Mismatch")
    page = post(admin, page, values, button=page.name_of("Top_Save"))
    assert "You have specified different amount in debit and credit" in page.text
    assert sql("SELECT COUNT(*) FROM AR_DRCRNOTE_MST") == count
    # Undo then goes back to the list.
    page = click(admin, page, "Top_Undo")
    assert page.status == 200 and 'id="ctl00_ContentPlaceHolder1_grd_Vchrs' in page.text, page.status


# 121. Customer credit vouchers

CREDIT_VOUCHERS = "AR/CVoucherCustomer.aspx?MnuCode=030205"


def test_customer_credit_voucher_makes_its_voucher(admin, customer_vouchers):
    page, values = new_customer_voucher(admin, CREDIT_VOUCHERS, CUSTOMERS[0], DISCOUNT, "300", "300", "Volume discount")
    page = post(admin, page, values, button=page.name_of("Top_Save"))
    assert "Vocuher Save successfully" in page.text, re.findall(r'lblMessage"[^>]*>([^<]*)<', page.text)
    notes = sql("SELECT DNM_NO, DNM_AMOUNT, DNM_VCHR_TYPE, DND_DCN_GL_ACC_CODE, DND_GROSSAMT FROM AR_DRCRNOTE_MST JOIN AR_DRCRNOTE_DTL "
                "ON DND_CO_CODE = DNM_CO_CODE AND DND_YEAR = DNM_YEAR AND DND_NO = DNM_NO WHERE DNM_CUST_CODE = '%s' AND DNM_TYPE = '2'" % CUSTOMERS[0])
    assert [n[1:] for n in notes] == [["300.0000", "CV", DISCOUNT, "300.0000"]] and re.fullmatch(r"OC\d{6}", notes[0][0])
    voucher = sql("SELECT VT_VCHR_TYPE, VT_VCHR_NO FROM GL_VCHRTRACK WHERE VT_DS_DOCNO = 203 AND VT_DOC_NO = '%s'" % notes[0][0])
    assert len(voucher) == 1 and voucher[0][0] == "CV"
    # The customer is credited and the discount account debited.
    assert sql("SELECT VD_ACC_CODE, VD_DR_AMT, VD_CR_AMT FROM GL_VCHRDETAIL WHERE VD_VCHR_TYPE = 'CV' AND VD_VCHR_NO = '%s' ORDER BY VD_TRANS_NO" % voucher[0][1]) == \
        [[DEBTORS, "0.0000", "300.0000"], [DISCOUNT, "300.0000", "0.0000"]]
    # Edit opens it again from the list with its line, and so does Edit after Undo.
    page = admin.get(CREDIT_VOUCHERS)
    page = click(admin, page, "Top_Edit", {"grd_Vchrs": row_index(page, notes[0][0])})
    page = click(admin, page, "Top_Undo")
    page = click(admin, page, "Top_Edit", {"grd_Vchrs": row_index(page, notes[0][0])})
    assert not any(re.findall(r'lblMessage"[^>]*>([^<]*)<', page.text)), re.findall(r'lblMessage"[^>]*>([^<]*)<', page.text)
    shown = lambda control: re.search(r'<input[^>]*name="[^"]*%s"[^>]*value="([^"]*)"' % control, page.text).group(1)
    assert (shown("NO_TXT"), float(shown("AMOUNT_TXT")), float(shown("txtVchrNo"))) == (notes[0][0], 300, float(voucher[0][1])), re.findall(r'lblMessage"[^>]*>([^<]*)<', page.text)
    assert "Volume discount" in page.text[page.text.find("glVchDetail"):]
    # Saved again with sales tax at 10% (30, on the tax account picked for the line), the voucher
    # debits the tax amount and credits the customer the net, still balanced.
    page = pick(admin, page, "row_ChartOfAccountCheckList_STAX", "CA_ACC_CODE", STAX)
    page = click(admin, page, "Top_Save", {"AMOUNT_TXT": "330", "TXT_sale_tax_rate": "10", "TXT_sale_tax_amt": "30", "TXT_net_amt": "330"})
    assert "Vocuher Edit successfully" in page.text, re.findall(r'lblMessage"[^>]*>([^<]*)<', page.text)
    assert sql("SELECT VD_ACC_CODE, VD_DR_AMT, VD_CR_AMT FROM GL_VCHRDETAIL WHERE VD_VCHR_TYPE = 'CV' AND VD_VCHR_NO = '%s' ORDER BY VD_TRANS_NO" % voucher[0][1]) == \
        [[DEBTORS, "0.0000", "330.0000"], [DISCOUNT, "300.0000", "0.0000"], [STAX, "30.0000", "0.0000"]]
    assert sql("SELECT COUNT(*) FROM GL_VCHRMASTER WHERE VM_VCHR_TYPE = 'CV' AND VM_NO = '%s'" % voucher[0][1]) == [["1"]]
    # Deleted from the list, it leaves the database with its voucher.
    page = admin.get(CREDIT_VOUCHERS)
    page = delete(admin, page, {"grd_Vchrs": row_index(page, notes[0][0])})
    assert "Voucher Delete successfully" in page.text
    assert sql("SELECT COUNT(*) FROM AR_DRCRNOTE_MST WHERE DNM_NO = '%s' AND DNM_TYPE = '2'" % notes[0][0]) == [["0"]]
    assert sql("SELECT COUNT(*) FROM GL_VCHRMASTER WHERE VM_VCHR_TYPE = 'CV' AND VM_NO = '%s'" % voucher[0][1]) == [["0"]]


def test_customer_credit_voucher_date_must_be_in_the_period(admin, customer_vouchers):
    count = sql("SELECT COUNT(*) FROM AR_DRCRNOTE_MST")
    page, values = new_customer_voucher(admin, CREDIT_VOUCHERS, CUSTOMERS[1], DISCOUNT, "300", "300", "Next period", {"rdpAddDate$dateInput": "2026-09-15"})
    page = post(admin, page, values, button=page.name_of("Top_Save"))
    assert "Date must be in current period" in page.text
    assert sql("SELECT COUNT(*) FROM AR_DRCRNOTE_MST") == count


# 119. Receipts from customers

RECEIPTS = "AR/CashReceipt.aspx?MnuCode=030203"
BANK, PARTY = "R" + RUN, "RP" + RUN
TAX_DEDUCTED = "12010010002"


@pytest.fixture(scope="module")
def receipts(customer_vouchers):
    """Receipts (document 181) numbered as the database ships them, making vouchers of type CR, a bank account of the receivable account's company to receive into, an account for the tax customers deduct
    and a sub-ledger party for the lines; no receipts of earlier runs. All of it goes again at the end."""
    sql("REPLACE INTO GL_VCHRTYPE (VT_CO_CODE, VT_SITE_CODE, VT_CODE, VT_TITLE, VT_AUTO_NO, VT_INIT_AT_PER_END, VT_SYSTYPE) VALUES ('0001', '0001', 'CR', 'Customer Receipt', '1', '1', '2')")
    sql("REPLACE INTO GL_CHARTOFACC (CA_CO_CODE, CA_SITE_CODE, CA_ACC_CODE, CA_ACC_CODE_MASK, CA_TITLE, CA_TYPE, CA_LVL, CA_NATURE, CA_ACCOUNT_TYPE, "
        "CA_ACTIVE_TAG) VALUES ('0001', '0001', '%s', '%s', 'Tax Deducted by Customers', '2', 4, '1', '0', '1')" % (TAX_DEDUCTED, masked(TAX_DEDUCTED)))
    new_bank(BANK, "Receipts Bank", masked(OTHER_INCOME))
    sql("INSERT IGNORE INTO GL_PARTYSTP (PS_CO_CODE, PS_SITE_CODE, PS_PARTY_CODE, PS_PARTY_DESC) VALUES ('0001', '0001', '%s', 'Receipt Party')" % PARTY)
    sql("DELETE FROM AR_RECPOTHERTR WHERE ROT_NO LIKE 'R%'; DELETE FROM AR_RECEIPTDTL WHERE RD_NO LIKE 'R%'; DELETE FROM AR_RECEIPTMST WHERE RM_NO LIKE 'R%'")
    yield
    sql("DELETE FROM AR_RECPOTHERTR WHERE ROT_NO LIKE 'R%'; DELETE FROM AR_RECEIPTDTL WHERE RD_NO LIKE 'R%'; DELETE FROM AR_RECEIPTMST WHERE RM_NO LIKE 'R%'")
    sql("DELETE FROM GL_VCHRTRACK WHERE VT_DS_DOCNO = 181; DELETE FROM GL_VCHRDETAIL WHERE VD_VCHR_TYPE = 'CR'; DELETE FROM GL_VCHRMASTER WHERE VM_VCHR_TYPE = 'CR'; DELETE FROM GL_VCHRTYPE WHERE VT_CODE = 'CR'; "
        "DELETE FROM GL_CHARTOFACC WHERE CA_ACC_CODE = '%s'; DELETE FROM AP_BANK WHERE BNK_CODE = '%s'; DELETE FROM GL_PARTYSTP WHERE PS_PARTY_CODE = '%s'" % (TAX_DEDUCTED, BANK, PARTY))


def new_bank(code, title, account):
    """A bank account made on the AP Cash/Bank screen."""
    browser = Browser()
    sign_in(browser, "admin", "admin123")
    page = click(browser, browser.get("AP/CashBank.aspx?MnuCode=020104"), "Top_New")
    page = click(browser, page, "Top_Save", {"txt_Code": code, "txtTitle": title, "bnk_name": title, "TextBox1": account, "bnk_type": "0", "Actv": "on"})
    assert "Cash Bank Added Successfully" in page.text


def new_receipt(browser, customer, amount, rate):
    """New, the customer and the bank picked, the cost centre, party and analysis codes typed, a
    line added with its (tax) account and party picked, its amount and tax rate typed; the page
    and the values before Save."""
    page = click(browser, browser.get(RECEIPTS), "Top_New")
    page = pick(browser, page, "SupplierCheckList", "CST_CODE", customer)
    page = pick(browser, page, "BankCheckList", "BNK_CODE", BANK)
    add = page.name_of("TxtNo")[:-len("TxtNo")] + "lnkAddDateWise"
    page = post(browser, page, {add + ".x": "1", add + ".y": "1"})
    page = pick(browser, page, "ChartOfAccountCheckList1", "CA_ACC_CODE", TAX_DEDUCTED)
    page = pick(browser, page, "SL_CODE", "PS_PARTY_CODE", PARTY)
    if amount:
        page = post(browser, page, {page.name_of("txtAmt"): amount}, target=page.name_of("txtAmt"))
        page = post(browser, page, {page.name_of("TxtWHT"): rate}, target=page.name_of("TxtWHT"))
    values = {"TxtNo": "1", "dtDate$dateInput": "2026-07-25", "ddlVchrType": "CR", "TxtNarr": "Received from " + customer, "CostOfCenterCheckList$TextBox1": "1",
              "SubLedgerCheckList$TextBox1": PARTY, "ANAS_CODE$TextBox1": "A1", "ANAS2_CODE$TextBox1": "A2", "ANAS3_CODE$TextBox1": "A3",
              "ANAS4_CODE$TextBox1": "A4", "ANAS5_CODE$TextBox1": "A5"}
    return page, dict((page.name_of(k), v) for k, v in values.items())


def test_receipt_from_a_customer_is_saved_with_its_tax_deducted(admin, receipts):
    page, values = new_receipt(admin, CUSTOMERS[0], "1000", "10")
    # An other transaction on the Transactions tab: a line added, its account picked and a debit typed, which locks its credit
    # box; a second line opens the boxes again, the credit is typed and the second line deleted.
    add, line = page.name_of("lnkAddtransaction"), "TransactionGrid$ctl00$r%d$"
    page = post(admin, page, {page.name_of("rdStrip"): "3", add + ".x": "1", add + ".y": "1"})
    page = pick(admin, page, line % 0 + "ChartOfAccountCheckList1", "CA_ACC_CODE", DISCOUNT)
    page = post(admin, page, {page.name_of(line % 0 + "txtDebit"): "50"}, target=page.name_of(line % 0 + "txtDebit"))
    page = post(admin, page, {add + ".x": "1", add + ".y": "1"})
    page = post(admin, page, {page.name_of(line % 0 + "txtCredit"): "50"}, target=page.name_of(line % 0 + "txtCredit"))
    page = post(admin, page, target=page.postback_target(line % 1 + "ctl00"))
    page = post(admin, page, values, button=page.name_of("Top_Save"))
    assert re.findall(r'lblMessage"[^>]*>([^<]*)<', page.text) in ([], [""])
    receipts = sql("SELECT RM_NO, RM_CUST_CODE, RM_BANK_CODE, RM_GL_CUST_CODE, RM_GL_BANK_CODE, RM_DT, RM_NARR, RM_TOTAL_AMT, RM_SETOFF_AMT FROM AR_RECEIPTMST "
                   "WHERE RM_CUST_CODE = '%s'" % CUSTOMERS[0])
    assert [r[1:] for r in receipts] == [[CUSTOMERS[0], BANK, DEBTORS, OTHER_INCOME, "2026-07-25 00:00:00", "Received from " + CUSTOMERS[0], "1000.0000", "0.0000"]]
    number = receipts[0][0]
    assert re.fullmatch(r"RC\d{6}", number)
    # The line: the tax deducted at the rate typed, to the line's account.
    assert sql("SELECT RD_ACC_CODE, RD_AMT, RD_WHT_RATE, RD_TAX_AMT, RD_PARTY_CODE FROM AR_RECEIPTDTL WHERE RD_NO = '%s'" % number) == \
        [[TAX_DEDUCTED, "1000.0000", "10.0000", "100.0000", PARTY]]
    assert sql("SELECT ROT_ACC_CODE, ROT_DR_AMT, ROT_CR_AMT FROM AR_RECPOTHERTR WHERE ROT_NO = '%s'" % number) == [[DISCOUNT, "50.0000", "50.0000"]]
    # Its voucher: the bank debited with what was received, the tax account with the tax deducted, the customer credited.
    voucher = sql("SELECT VT_VCHR_TYPE, VT_VCHR_NO FROM GL_VCHRTRACK WHERE VT_DS_DOCNO = 181 AND VT_DOC_NO = '%s'" % number)
    assert len(voucher) == 1 and voucher[0][0] == "CR"
    assert sql("SELECT VM_DT, VM_DESC FROM GL_VCHRMASTER WHERE VM_VCHR_TYPE = 'CR' AND VM_NO = '%s'" % voucher[0][1]) == [["2026-07-25 00:00:00", "Received from " + CUSTOMERS[0]]]
    assert sql("SELECT VD_ACC_CODE, VD_DR_AMT, VD_CR_AMT, VD_REF FROM GL_VCHRDETAIL WHERE VD_VCHR_TYPE = 'CR' AND VD_VCHR_NO = '%s' ORDER BY VD_TRANS_NO" % voucher[0][1]) == \
        [[OTHER_INCOME, "900.0000", "0.0000", number], [TAX_DEDUCTED, "100.0000", "0.0000", number], [DEBTORS, "0.0000", "1000.0000", number]]
    # Opened from the list, the receipt shows its own voucher.
    page = admin.get(RECEIPTS)
    page = click(admin, page, "Top_Edit", {"gv_lstBills": row_index(page, number)})
    fields = page.form_values()
    assert (fields[page.name_of("TxtNo")], fields[page.name_of("txtVchrTyp")], fields[page.name_of("txtVchrNo")]) == (number, "CR", voucher[0][1])
    lines = re.findall(r'<tr id="[^"]*gv_Vch_ctl00_r\d+"[^>]*>\s*<td[^>]*>([^<]*)</td><td[^>]*>([^<]*)</td><td[^>]*>([^<]*)</td>', page.text)
    assert lines == [(OTHER_INCOME, "900.0000", "0.0000"), (TAX_DEDUCTED, "100.0000", "0.0000"), (DEBTORS, "0.0000", "1000.0000")]
    # And its other transaction on the Transactions tab, with the account's title.
    assert [fields.get(page.name_of(line % 0 + box)) for box in ("ChartOfAccountCheckList1$TextBox1", "txtAcc", "txtDebit", "txtCredit")] == \
        [DISCOUNT, "Discount Allowed", "50.0000", "50.0000"]


def test_receipts_are_numbered_in_turn(admin, receipts):
    numbers = []
    for customer in CUSTOMERS:
        page, values = new_receipt(admin, customer, "200", "0")
        page = post(admin, page, values, button=page.name_of("Top_Save"))
        numbers.append(sql("SELECT MAX(RM_NO) FROM AR_RECEIPTMST WHERE RM_CUST_CODE = '%s'" % customer)[0][0])
    assert re.fullmatch(r"RC\d{6}", numbers[0]) and int(numbers[1][2:]) == int(numbers[0][2:]) + 1


def test_receipt_line_needs_an_amount(admin, receipts):
    count = sql("SELECT COUNT(*) FROM AR_RECEIPTMST")
    page, values = new_receipt(admin, CUSTOMERS[1], None, None)
    page = post(admin, page, values, button=page.name_of("Top_Save"))
    assert "Error:At Receipt Tab You have not specified Amount at line1" in page.text
    assert sql("SELECT COUNT(*) FROM AR_RECEIPTMST") == count
