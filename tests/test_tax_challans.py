"""Payables tax challans and sales-tax prints, each opened by its menu code, over the tax that
cheque payments withhold from two suppliers of two tax types and the sales tax on two suppliers'
bills."""
import re
import time

import pytest

from ledger import report
from test_apsetup import OPENING, bill_rows, fill_bill, post, press
from test_payables import report_rows
from test_cheques import alert, cheque_setup, message, new_cheque, pick, sql
from test_tax import admin


@pytest.fixture(scope="module")
def taxes(admin):
    """The cleaning contractor's cheque (2000, 10% Services tax: 200) and a guard company's of
    3000 withholding 5% Guard tax (150), made on the cheque screen."""
    sql("INSERT IGNORE INTO GL_CHARTOFACC (CA_CO_CODE, CA_SITE_CODE, CA_ACC_CODE, CA_ACC_CODE_MASK, CA_TITLE, CA_TYPE, CA_LVL, CA_NATURE, CA_ACCOUNT_TYPE, "
        "CA_ACTIVE_TAG, CA_ISNEGATIVE) VALUES ('0001', '0001', '0507', '05-07', 'Guard Company', '2', 1, '5', '0', '1', '1')")
    sql("INSERT IGNORE INTO GL_PAYSECTION (PSC_CO_CODE, PSC_SITE_CODE, PSC_CODE, PSC_NAME, PSC_ACTIVE) VALUES ('0001', '0001', '153', 'Services', '1')")
    sql("INSERT IGNORE INTO GL_SUPPTYPE (ST_CO_CODE, ST_SITE_CODE, ST_CODE, ST_DESC, ST_SECTION, ST_WHT_RATE, ST_WHT_LIMIT, ST_RENT) "
        "VALUES ('0001', '0001', 'S5', 'Guard tax', '153', 5, 0, '0')")
    sql("INSERT IGNORE INTO GL_SUPPLIER (SUP_CO_CODE, SUP_CODE, SUP_WHTTYPE, SUP_TAX_CR_ACC) VALUES ('0001', '0507', 'S5', '0300')")
    page = new_cheque(admin, "Guard Company", "3000", "7002")
    page = pick(admin, page, "COACR_CODE", "CA_TITLE", "Tax Payable")
    page = admin.post(page, button=page.name_of("Top_Save"))
    assert alert(page).endswith("created."), message(page)
    return admin


# 89. Tax payment receipt challans

CHALLANS = "AP/TaxPaymentReceiptChallan.aspx?MnuCode=020207"


def value(page, control):
    """The value a field of the page holds."""
    return next(v for n, _, v, _ in page.fields if n == page.name_of(control))


def listed(page, suppliers=("Cleaning Services", "Guard Company")):
    """The challan grid's rows of the suppliers: the postback of its Select, printed, supplier, tax
    type, tax, challan."""
    rows = re.findall(r"<tr[^>]*>(.*?)</tr>", page.text[page.text.index("GridTaxReceipt"):], re.S)
    out = []
    for row in rows:
        cells = [re.sub(r"<[^>]+>", "", c).strip() for c in re.findall(r"<td[^>]*>(.*?)</td>", row, re.S)]
        if len(cells) == 9 and cells[0] == "Select" and (suppliers is None or cells[5] in suppliers):
            out.append([re.search(r"__doPostBack\(&#39;([^&]*)&#39;", row).group(1), "checked" in re.search(r"<input[^>]*CheckBox1[^>]*>", row).group(0)] + cells[5:])
    return out


def test_tax_payment_challan_is_saved_printed_and_listed(taxes):
    layout(taxes, "1")
    page = taxes.get(CHALLANS)
    rows = listed(page)
    assert [r[1:] for r in rows] == [[False, "Cleaning Services", "Services tax", "200.00", "&nbsp;"], [False, "Guard Company", "Guard tax", "150.00", "&nbsp;"]]
    assert float(value(page, "txtWHTTotal")) == sum(float(r[4].replace(",", "")) for r in listed(page, None))
    page = taxes.post(page, target=rows[1][0])
    assert value(page, "txtWHTAmt") == "150.0000"
    # Printed with no due date picked, its challan is saved all the same.
    page = taxes.post(page, {page.name_of("DuedateTxt$dateInput"): "", page.name_of("ChallanNoTxt"): "CH-76"}, button=page.name_of("Pdfbtnok"))
    assert sql("SELECT CWD_CHALANNO FROM GL_CHQWHTDETAIL WHERE CWD_CHQ_VCHR_TYPE = 'CP' AND CWD_CHALANNO <> '' ") == [["CH-76"]]
    page = taxes.post(page, target=listed(page)[1][0])
    page = taxes.post(page, {page.name_of("DuedateTxt$dateInput"): "2026-07-15", page.name_of("ChallanNoTxt"): "CH-77", page.name_of("BnkNamTxt"): "State Bank",
                             page.name_of("BrnchTxt"): "Mall Road", page.name_of("ChqIssueTxt"): "990", page.name_of("TaxDateTxt$dateInput"): "2026-07-14",
                             page.name_of("CPRMTxt"): "CPR-5"}, button=page.name_of("Pdfbtnok"))
    assert sql("SELECT CWD_WHT_TYPE, CWD_CHALANNO, CWD_CRPMNO, CWD_BANKTAX, CWD_BANKBRANCH, CWD_CHEQUETAX, DATE(CWD_DATETAX), CWD_CHQ_PRINTED FROM GL_CHQWHTDETAIL "
               "WHERE CWD_CHQ_VCHR_TYPE = 'CP' AND CWD_CHALANNO <> '' ") == [["S5", "CH-77", "CPR-5", "State Bank", "Mall Road", "990", "2026-07-14", "1"]]
    text = report(taxes, page)
    assert "TaxPaymentReceiptChallan" in text and "Guard Company" in text and "CH-77" in text and "150" in text
    assert "Cleaning Services" not in text
    # Listed again with its challan, printed; of its tax type, none is left to print.
    page = taxes.get(CHALLANS)
    assert listed(page)[1][1:] == [True, "Guard Company", "Guard tax", "150.00", "CH-77"]
    page = taxes.post(page, {page.name_of("ddlWHT"): "S5"}, target=page.name_of("ddlWHT"))
    assert [r[2] for r in listed(page, None)] == ["Guard Company"]
    page = taxes.post(page, {page.name_of("RbShow"): "1"}, target=page.name_of("RbShow") + "$1")
    page = taxes.post(page, {page.name_of("ddlWHT"): "S1"}, target=page.name_of("ddlWHT"))
    assert [r[2] for r in listed(page)] == ["Cleaning Services"]
    page = taxes.post(page, {page.name_of("ddlWHT"): "S5"}, target=page.name_of("ddlWHT"))
    assert listed(page, None) == [] and "There is no record to print" in message(page)


def test_tax_payment_challan_cancelled_saves_nothing(taxes):
    layout(taxes, "1")
    page = taxes.get(CHALLANS)
    page = taxes.post(page, {page.name_of("ChallanNoTxt"): "CH-00", page.name_of("CPRMTxt"): "CPR-0"}, button=page.name_of("btnCancel"))
    assert "showAlert(" not in page.text
    assert sql("SELECT CWD_CHQ_NO FROM GL_CHQWHTDETAIL WHERE CWD_CHQ_VCHR_TYPE = 'CP' AND CWD_CHALANNO = 'CH-00'") == []


def format_2(browser, first, last, tax_type):
    """Format 2 printed for a range of payments and a tax type, in the layout that shows it."""
    layout(browser, "0")
    page = browser.get(CHALLANS)
    assert page.name_of("PrntFormate2") and "GridTaxReceipt" not in page.text
    return browser.post(page, {page.name_of("FromDocNo"): first, page.name_of("ToDocNo"): last, page.name_of("ddlWHttype"): tax_type},
                        button=page.name_of("OkFrmt2"))


def test_tax_payment_challan_format_2_prints_the_payments_of_a_tax_type(taxes):
    text = report(taxes, format_2(taxes, "1", "2", "S1"))
    assert "TaxPaymntReceiptFrmt2" in text and "Cleaning Services" in text and "200" in text
    assert "Guard Company" not in text
    # With the document numbers left empty, the payments of the tax type print, of any number.
    text = report(taxes, format_2(taxes, "", "", "S1"))
    assert "Cleaning Services" in text and "Guard Company" not in text


def test_tax_payment_challan_format_2_finds_no_payment_outside_the_range(taxes):
    page = format_2(taxes, "5", "6", "--All WHT--")
    assert "showAlert(" not in page.text and message(page) == "No record Found for the given criteria"


def layout(browser, value):
    """The challans' print layout preference: "1" the grid and its challan, else format 2."""
    sql("REPLACE INTO GL_PREFDETAIL (PD_CO_CODE, PD_SITE_CODE, PD_APPCODE, PD_PRGCODE, PD_PROPERTYCODE, PD_USERVALUE) "
        "VALUES ('0001', '0001', '06', 'TPRC', '0000000100', '%s')" % value)


# 90. Tax challans' receiving status

RUN = str(int(time.time()))[-5:]


@pytest.fixture(scope="module")
def bills(admin):
    """Two suppliers (the second with an NTN), each with an opening bill carrying sales tax and
    sales tax withheld, entered on the opening balances screen; their codes and bill numbers."""
    codes = ["95" + RUN[-4:] + "00" + str(n) for n in (1, 2)]
    for n, (code, ntn) in enumerate(zip(codes, ("", "NTN-" + RUN))):
        sql("INSERT IGNORE INTO AP_CUSTSUPPLIER (CST_CO_CODE, CST_TYPE, CST_CODE, CST_CODE_MASK, CST_TITLE, CST_LEVEL, CST_GRPDTL, CST_NTN) "
            "VALUES ('0001', '2', '%s', '%s', 'Tax Supplier %d', 4, 'D', '%s')" % (code, code, n + 1, ntn))
    for code, invoice, gross, tax, stsp in ((codes[0], "ST-A", "1000", "170", "34"), (codes[1], "ST-B", "500", "85", "17")):
        page = press(admin, press(admin, admin.get(OPENING), "Top_Edit"), "InsertRowBtn")
        page = fill_bill(admin, page, code, invoice + RUN, gross, tax, "0", "Taxed bill")
        row = bill_rows(page)[-1][0]
        page = post(admin, page, {page.name_of("SupplierGrid$ctl00$%s$STSPTb" % row): stsp}, target=page.name_of("SupplierGrid$ctl00$%s$STSPTb" % row))
        page = press(admin, page, "Top_Save")
        assert "Record Saved" in page.text
    numbers = [sql("SELECT BM_NO FROM AP_BILLMST WHERE BM_SUPP_CODE = '%s'" % code)[0][0] for code in codes]
    return codes, numbers


RECEIVING = "AP/ExpenseVoucher.aspx?MnuCode=020208"


def receiving_rows(page, numbers):
    """The receiving grid's rows of the bills numbered: row name, ticked, bill, supplier, sales tax, withheld."""
    out = []
    for row in re.findall(r"<tr[^>]*>(.*?)</tr>", page.text, re.S):
        cells = [re.sub(r"<[^>]+>", "", c).strip() for c in re.findall(r"<td[^>]*>(.*?)</td>", row, re.S)]
        box = re.search(r'<input[^>]*name="([^"]*chkH)"[^>]*>', row)
        if box and len(cells) == 8 and cells[1] in numbers:
            out.append([box.group(1), "checked" in box.group(0), cells[1], cells[3], cells[6], cells[7]])
    return out


def test_tax_challan_receiving_marks_a_bill_received(admin, bills):
    codes, numbers = bills
    page = suppliers_bills(admin, codes[0][:6])
    rows = receiving_rows(page, numbers)
    assert sorted(r[1:] for r in rows) == sorted([[False, numbers[0], codes[0], "170.00", "34.00"], [False, numbers[1], codes[1], "85.00", "17.00"]])
    # The last bill of the page ticked: the message is the last bill's.
    page = press(admin, page, "Top_Edit")
    page = post(admin, page, {rows[-1][0]: "on"}, button=page.name_of("Top_Save"))
    assert message(page) == "Updated Successfully"
    assert sorted(sql("SELECT BM_NO, IFNULL(BM_TAX_CHLN_RECVD, '') FROM AP_BILLMST WHERE BM_NO IN ('%s', '%s')" % tuple(numbers))) == sorted(
        [[rows[0][2], ""], [rows[-1][2], "1"]])
    assert [(r[2], r[1]) for r in receiving_rows(suppliers_bills(admin, codes[0][:6]), numbers)] == [(rows[0][2], False), (rows[-1][2], True)]


def test_tax_challan_receiving_saved_without_a_tick_says_so(admin, bills):
    codes, numbers = bills
    page = suppliers_bills(admin, codes[0][:6])
    unticked = receiving_rows(page, numbers)[0][2]
    page = press(admin, suppliers_bills(admin, codes[numbers.index(unticked)]), "Top_Edit")
    page = press(admin, page, "Top_Save")
    assert message(page) == "You have not checked any receiving"
    assert sql("SELECT IFNULL(BM_TAX_CHLN_RECVD, '') FROM AP_BILLMST WHERE BM_NO = '%s'" % unticked) == [[""]]


def suppliers_bills(browser, code):
    """The receiving screen, its bills filtered on the supplier code."""
    page = browser.get(RECEIVING)
    return post(browser, page, {page.name_of("TaxChlnRcvng_Grid$ctl00$Filter$FilterTextBox_BM_SUPP_CODE"): code},
                button=page.name_of("TaxChlnRcvng_Grid$ctl00$Filter$Filter_BM_SUPP_CODE"))


# 91. Sales-tax certificate

PERIOD = "GL/IChangePeriod.aspx?app=AP&MnuCode=010206"
TODAY = time.strftime("%Y-%m-%d")


def change_period(browser, month):
    """The current period switched to a month, as on the change-period screen."""
    page = browser.get(PERIOD)
    page = browser.post(page, button=page.name_of("Top_Edit"))
    page = browser.post(page, {page.name_of("ddlChangepr"): month}, button=page.name_of("Top_Save"))
    assert "Saved Successfully" in message(page)


def viewer(browser, page):
    """The report viewer showing the report the page opened."""
    key = re.findall(r"showAlert\('([^']*)'\)", page.text)
    assert key, message(page)
    return browser.get("ReportViewer.aspx?key=" + key[-1])


def printed(browser, page, table, codes, *columns):
    """The printed rows of the table that are the suppliers', the named columns of each."""
    rows = report_rows(viewer(browser, page), table, "DOC_SUPP", *columns)
    return sorted(r for r in rows if r[0] in codes)


def test_sales_tax_certificate_prints_the_sales_tax_withheld_in_the_month(admin, bills):
    codes, numbers = bills
    try:
        change_period(admin, time.strftime("%B").lower())
        page = admin.get("AP/SalesTaxCertificate.aspx?MnuCode=020511")
        month = (int(time.strftime("%m")) - 7) % 12 + 1
        page = admin.post(page, {page.name_of("ddl_period"): str(month), page.name_of("ddl_Year"): "2026", page.name_of("Date$dateInput"): TODAY,
                                 page.name_of("CPRtxt"): "CPR-ST1"}, button=page.name_of("btnPdf"))
        assert printed(admin, page, "DataTable1", codes, "BM_NO", "CST_TITLE", "BD_STSP_AMT") == [
            [codes[0], numbers[0], "Tax Supplier 1", "34.0000"], [codes[1], numbers[1], "Tax Supplier 2", "17.0000"]]
        assert "vide CPR# CPR-ST1" in report(admin, page)
        # Another month picked, the certificate holds that month's tax, not the current month's.
        page = admin.post(page, {page.name_of("ddl_period"): str(month % 12 + 1)}, button=page.name_of("btnPdf"))
        assert message(page) == "No record found for the given criteria." and "showAlert(" not in page.text
    finally:
        change_period(admin, "july")
        sql("UPDATE GI_USERS SET USR_CRNT_YEAR = '2026', USR_CRNT_PER = 1 WHERE USR_ID = 'admin'")


def test_sales_tax_certificate_asks_for_the_period(admin):
    page = admin.get("AP/SalesTaxCertificate.aspx?MnuCode=020511")
    page = admin.post(page, {page.name_of("ddl_Year"): "2026", page.name_of("Date$dateInput"): TODAY}, button=page.name_of("btnPdf"))
    assert message(page) == "Please Select Period" and "showAlert(" not in page.text


# 92. Sales-tax withholding

WITHHOLDING = "AP/SalesTaxWithHolding.aspx?MnuCode=020512"


def test_sales_tax_withholding_prints_the_tax_withheld_between_dates(admin, bills):
    codes, numbers = bills
    page = admin.get(WITHHOLDING)
    page = admin.post(page, {page.name_of("fromDate$dateInput"): TODAY, page.name_of("toDate$dateInput"): TODAY}, button=page.name_of("btnPdf"))
    assert printed(admin, page, "SalesTaxWHT", codes, "PAY_NO", "SALESTAX_AMT", "PAYDTL_STSP_AMT") == [
        [codes[0], numbers[0], "170.0000", "34.0000"], [codes[1], numbers[1], "85.0000", "17.0000"]]


def test_sales_tax_withholding_refuses_dates_the_wrong_way_round(admin):
    page = admin.get(WITHHOLDING)
    page = admin.post(page, {page.name_of("fromDate$dateInput"): "2026-07-31", page.name_of("toDate$dateInput"): "2026-07-01"}, button=page.name_of("btnPdf"))
    assert message(page) == "Please enter valid range of dates" and "showAlert(" not in page.text


# 93. Sales-tax annexure

ANNEXURE = "AP/SalesTaxAnnexture.aspx?MnuCode=020513"


def annexure(browser, codes, first, last, ntn="1"):
    """The annexure printed for the suppliers' range and the dates, all or by NTN ("2" without, "3" with)."""
    page = browser.get(ANNEXURE)
    return post(browser, page, {page.name_of("SupplierListFrom$TextBox1"): codes[0], page.name_of("SupplierListTo$TextBox1"): codes[1],
                                page.name_of("fromDate$dateInput"): first, page.name_of("toDate$dateInput"): last, page.name_of("rdoReport"): ntn},
                button=page.name_of("btnOk"))


def test_sales_tax_annexure_prints_the_invoices_of_the_suppliers_with_an_ntn(admin, bills):
    codes, numbers = bills
    page = annexure(admin, codes, TODAY, TODAY)
    assert printed(admin, page, "SalesTaxAnnextureA", codes, "INVC_NO", "VALUE_EX_TAX", "SALESTAX_AMT") == [
        [codes[0], "ST-A" + RUN, "1000.00000000", "170.0000"], [codes[1], "ST-B" + RUN, "500.00000000", "85.0000"]]
    assert "Supplier From (%s) To (%s)" % tuple(codes) in report(admin, page)
    page = annexure(admin, codes, TODAY, TODAY, "3")
    assert [r[:2] for r in printed(admin, page, "SalesTaxAnnextureA", codes, "CST_NTN")] == [[codes[1], "NTN-" + RUN]]


def test_sales_tax_annexure_finds_no_invoice_outside_the_dates(admin, bills):
    codes, numbers = bills
    page = annexure(admin, codes, "2026-07-01", "2026-07-02")
    assert "No record Found for the given criteria" in page.text and "showAlert(" not in page.text


# 94. Monthly sales-tax return

RETURN = "AP/MonthlySalesTaxReturn.aspx?MnuCode=020514"


def sales_tax_return(browser, codes):
    """The return printed for today over the range of the first and last supplier codes."""
    page = browser.get(RETURN)
    page = post(browser, page, {page.name_of("Supplier"): "1"}, target=page.name_of("Supplier") + "$1")
    return post(browser, page, {page.name_of("FromCode$TextBox1"): codes[0], page.name_of("ToCode$TextBox1"): codes[-1],
                                page.name_of("FromDate$dateInput"): TODAY, page.name_of("ToDate$dateInput"): TODAY}, button=page.name_of("btnPdf"))


def test_monthly_sales_tax_return_prints_the_suppliers_documents_and_totals(admin, bills):
    codes, numbers = bills
    page = sales_tax_return(admin, codes)
    assert printed(admin, page, "MonthlyTaxReturn", codes, "PAY_NO", "PAYDTL_STSP_AMT") == [[codes[0], numbers[0], "34.0000"], [codes[1], numbers[1], "17.0000"]]
    text = re.sub(r"\s+", " ", report(admin, page))
    assert "query1 1500" in text and "query2 255" in text and "query3 51" in text


def test_monthly_sales_tax_return_asks_for_the_suppliers_of_a_range(admin):
    page = sales_tax_return(admin, [""])
    assert message(page) == "Please Select Supplier." and "showAlert(" not in page.text
