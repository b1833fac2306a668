"""Withholding-tax reports: each opened by its menu code, over the tax a cheque payment withholds."""
import datetime

import pytest

from helpers import Browser, sign_in
from ledger import report
from test_cheques import alert, cheque_setup, message, new_cheque, pick


@pytest.fixture(scope="module")
def admin(cheque_setup):
    """Signed in, with a cheque of 2000 to the cleaning contractor withholding 10% (200) tax."""
    browser = Browser()
    sign_in(browser, "admin", "admin123")
    page = new_cheque(browser, "Cleaning Services", "2000", "7001")
    page = pick(browser, page, "COACR_CODE", "CA_TITLE", "Tax Payable")
    page = browser.post(page, button=page.name_of("Top_Save"))
    assert alert(page).endswith("created."), message(page)
    return browser


def year_range(page):
    year = datetime.date.today().year
    return {page.name_of("RDPayDateFrom$dateInput"): "%d-01-01" % year, page.name_of("RDPayDateTo$dateInput"): "%d-12-31" % year}


# 82. WHT report

def test_wht_report_prints_the_tax_withheld_on_a_cheque(admin):
    page = admin.get("GL/WHTReport.aspx?MnuCode=010633")
    boxes = [n for n, _, _, _ in page.fields if n.endswith("$CheckBox1")]
    assert boxes
    page.fields = [(n, k, v, True if n in boxes else c) for n, k, v, c in page.fields]
    page = admin.post(page, year_range(page), button=page.name_of("btnPdf"))
    text = report(admin, page)
    assert "RptWHTReport" in text and "Cleaning Services" in text and "Services tax" in text
    assert "7001" in text and "2000" in text and "200" in text


# 83. List of challans due

def test_list_of_challans_prints_the_tax_not_yet_deposited(admin):
    page = admin.get("GL/ListofChallan.aspx?MnuCode=010634")
    year = datetime.date.today().year
    page = admin.post(page, {page.name_of("RDDateFrom$dateInput"): "%d-01-01" % year, page.name_of("RDDateTo$dateInput"): "%d-12-31" % year},
                      button=page.name_of("btnPdf"))
    text = report(admin, page)
    assert "RptListofChallan" in text and "Cleaning Services" in text and "Services tax" in text
    assert "7001" in text and "200" in text


# Two suppliers and two tax types: the cleaning contractor (S1, 10%) and a security contractor
# (S2, 5%) paid by cheque; both types in one payment section. Supplier payments of the payables
# module withholding the same two types, one of them already deposited with a challan.

from ledger import sql  # noqa: E402


@pytest.fixture(scope="module")
def taxed(admin):
    """Cheque 7002 of 3000 to the security contractor withholding 5% (150), beside the fixture's
    2000/200 to the cleaning contractor; payables payments TX1 (1000, 100 tax) and TX2 (600, 30)
    due for challans, TX3 (800, 80) deposited already."""
    sql("INSERT IGNORE INTO GL_PAYSECTION (PSC_CO_CODE, PSC_SITE_CODE, PSC_CODE, PSC_NAME, PSC_ACTIVE) VALUES ('0001', '0001', 'X42', 'Contracts', '1')")
    sql("INSERT IGNORE INTO GL_SUPPTYPE (ST_CO_CODE, ST_SITE_CODE, ST_CODE, ST_DESC, ST_WHT_RATE, ST_WHT_LIMIT, ST_RENT) VALUES ('0001', '0001', 'S2', 'Security tax', 5, 0, '0')")
    sql("UPDATE GL_SUPPTYPE SET ST_SECTION = 'X42' WHERE ST_CO_CODE = '0001' AND ST_CODE IN ('S1', 'S2')")
    sql("INSERT IGNORE INTO GL_CHARTOFACC (CA_CO_CODE, CA_SITE_CODE, CA_ACC_CODE, CA_ACC_CODE_MASK, CA_TITLE, CA_TYPE, CA_LVL, CA_NATURE, CA_ACCOUNT_TYPE, CA_ACTIVE_TAG, CA_ISNEGATIVE) VALUES "
        "('0001', '0001', '0512', '05-12', 'Security Services', '2', 1, '5', '0', '1', '1')")
    sql("INSERT IGNORE INTO GL_SUPPLIER (SUP_CO_CODE, SUP_CODE, SUP_WHTTYPE, SUP_TAX_CR_ACC, SUP_NTN) VALUES ('0001', '0512', 'S2', '0300', '7654321')")
    page = new_cheque(admin, "Security Services", "3000", "7002")
    page = pick(admin, page, "COACR_CODE", "CA_TITLE", "Tax Payable")
    page = admin.post(page, button=page.name_of("Top_Save"))
    assert alert(page).endswith("created."), message(page)
    sql("DELETE FROM AP_PAYMENTDTL WHERE PAYDTL_NO LIKE 'TX%'; DELETE FROM AP_PAYMENTMST WHERE PAY_NO LIKE 'TX%'")
    sql("INSERT IGNORE INTO AP_CUSTSUPPLIER (CST_CO_CODE, CST_TYPE, CST_CODE, CST_TITLE, CST_NTN) VALUES "
        "('0001', '2', 'TX01', 'Clean Co', '1112223'), ('0001', '2', 'TX02', 'Guard Co', '4445556')")
    year = datetime.date.today().year
    for no, sup, acc, typ, rate, amount, tax, challan in [("TX1", "TX01", "0501", "S1", 10, 1000, 100, ""), ("TX2", "TX02", "0512", "S2", 5, 600, 30, ""),
                                                          ("TX3", "TX01", "0501", "S1", 10, 800, 80, "CH-1")]:
        sql("INSERT INTO AP_PAYMENTMST (PAY_COCODE, PAY_SITECODE, PAY_YEAR, PAY_NO, PAY_DT, PAY_SUPPCODE, PAY_SUPPACC, PAY_CHEQUEAMT, PAY_CHQNO, PAY_CURRENCY, PAY_STATUS, "
            "PAY_CHALLANDUEDT) VALUES ('0001', '0001', '%d', '%s', '%d-07-10', '%s', '%s', %d, '9%s', '0001', '1', '%d-08-15')" % (year, no, year, sup, acc, amount - tax, no[2:], year))
        sql("INSERT INTO AP_PAYMENTDTL (PAYDTL_CO_CODE, PAYDTL_SITE_CODE, PAYDTL_YEAR, PAYDTL_NO, PAYDTL_TRANNO, PAYDTL_WHTTYPE, PAYDTL_WHTRATE, PAYDTL_TXABLEAMT, "
            "PAYDTL_WHTAMT, PAYDTL_CHALANNO) VALUES ('0001', '0001', '%d', '%s', 1, '%s', %d, %d, %d, '%s')" % (year, no, typ, rate, amount, tax, challan))
    yield admin
    # The payments and the cleaning tax type's section are taken back for the tests that follow.
    sql("DELETE FROM AP_PAYMENTDTL WHERE PAYDTL_NO LIKE 'TX%'; DELETE FROM AP_PAYMENTMST WHERE PAY_NO LIKE 'TX%'")
    sql("UPDATE GL_SUPPTYPE SET ST_SECTION = NULL WHERE ST_CO_CODE = '0001' AND ST_CODE = 'S1'")


def row(text, *cells):
    """Whether a row of the report text holds all these cells."""
    return any(all(c in line.split() for c in cells) for line in text.splitlines())


# 83. List of challans due, payables variant

def test_payables_challans_due_list_the_payments_tax_without_a_challan(taxed):
    page = taxed.get("AP/ListofChallans_Due_.aspx?MnuCode=020508")
    year = datetime.date.today().year
    # A supplier range needs its codes.
    page = taxed.post(page, {page.name_of("RBSupplier"): "1"}, target=page.name_of("RBSupplier"))
    page = taxed.post(page, {page.name_of("RDDateFrom$dateInput"): "%d-01-01" % year, page.name_of("RDDateTo$dateInput"): "%d-12-31" % year},
                      button=page.name_of("btnPdf"))
    assert message(page) == "You have specified an invalid Supplier code"
    page = taxed.post(page, {page.name_of("RDDateFrom$dateInput"): "%d-01-01" % year, page.name_of("RDDateTo$dateInput"): "%d-12-31" % year,
                             page.name_of("SupplierCheckListFrom$TextBox1"): "TX01", page.name_of("SupplierCheckListTo$TextBox1"): "TX02"},
                      button=page.name_of("btnPdf"))
    text = report(taxed, page)
    assert "ListofChallans(Due)" in text and "Clean Co" in text and "Guard Co" in text
    assert row(text, "TX1", "TX01", "S1", "1000.0000", "100.0000") and row(text, "TX2", "TX02", "S2", "600.0000", "30.0000")
    assert "TX3" not in text


def tick_types(page, grid, box, codes):
    """Ticks the check box of the grid rows showing these tax type codes."""
    import re
    names = []
    for tr in re.findall(r"<tr[^>]*>.*?</tr>", page.text, re.S):
        m = re.search(r'name="([^"]*%s\$[^"]*\$%s)"' % (grid, box), tr)
        if m and any(re.search(r">\s*%s\s*<" % c, tr) for c in codes):
            names.append(m.group(1))
    assert len(names) == len(codes), names
    page.fields = [(n, k, v, True if n in names else c) for n, k, v, c in page.fields]
    return page


def year_dates(page, start, end):
    year = datetime.date.today().year
    return {page.name_of(start + "$dateInput"): "%d-01-01" % year, page.name_of(end + "$dateInput"): "%d-12-31" % year}


# 84. Monthly statement 44(2) Part X: print and export; the payables variant prints its payments

def test_monthly_statement_prints_and_exports_each_months_tax_by_supplier_and_type(taxed):
    page = taxed.get("GL/Montlhy_Statement_44_2_PartX.aspx?MnuCode=010635")
    # No tax type ticked.
    page = taxed.post(page, year_dates(page, "RDPayDateFrom", "RDPayDateTo"), button=page.name_of("btnPdf"))
    assert message(page) == "You have not selected any WHT Type"
    page = tick_types(page, "SuppliyTypeGrid", "chkH", ["S1", "S2"])
    page = taxed.post(page, year_dates(page, "RDPayDateFrom", "RDPayDateTo"), button=page.name_of("btnPdf"))
    text = report(taxed, page)
    assert "MontlhyStatement44(2)PartX" in text and "765432-1" in text
    assert row(text, "0501", "S1", "2000.0000", "200.0000") and row(text, "0512", "S2", "3000.0000", "150.0000")
    export = taxed.post(page, year_dates(page, "RDPayDateFrom", "RDPayDateTo"), button=page.name_of("btnExport"))
    assert "<table" in export.text and "RptMontlhy_StatementPartX" in export.text and "150.0000" in export.text

    page = taxed.get("AP/AP_MontlhyStatement44_2_PartX.aspx?MnuCode=020509")
    page = tick_types(page, "SuppliyTypeGrid", "chkH", ["S1", "S2"])
    # Exported with only its from date, the statement asks for the dates.
    dates = year_dates(page, "RDPayDateFrom", "RDPayDateTo")
    export = taxed.post(page, dict(dates, **{page.name_of("RDPayDateTo$dateInput"): ""}), button=page.name_of("btnExport"))
    assert export.status == 200 and message(export) == "Please Enter Date"
    page = taxed.post(page, year_dates(page, "RDPayDateFrom", "RDPayDateTo"), button=page.name_of("btnPdf"))
    text = report(taxed, page)
    assert row(text, "0501", "S1", "1800.0000", "180.0000") and row(text, "0512", "S2", "600.0000", "30.0000") and "111222-3" in text


# 85. Tax certificate 42, with the certificate texts; the payables variant certifies its payments

def test_tax_certificate_certifies_the_tax_of_a_sections_types_with_its_texts(taxed):
    page = taxed.get("GL/TaxCertificate_42.aspx?MnuCode=010636")
    page = taxed.post(page, {page.name_of("Paymentdd"): "X42 - Contracts"}, target=page.name_of("Paymentdd"))
    dates = year_dates(page, "FromDate", "ToDate")
    dates[page.name_of("Sertb")] = "C-77"
    # No tax type ticked.
    page = taxed.post(page, dates, button=page.name_of("PrintButton"))
    assert message(page) == "Select WHT Type."
    page = tick_types(page, "Grd_TaxType", "CheckBox1", ["S1", "S2"])
    page = taxed.post(page, dates, button=page.name_of("PrintButton"))
    text = report(taxed, page)
    assert "RptTaxCertificate42" in text and "C-77" in text and "Contracts" in text
    assert row(text, "0501", "S1", "2000.0000", "200.0000") and row(text, "0512", "S2", "3000.0000", "150.0000")
    assert "Nested_Data" in text and row(text, "7002", "S2", "150.0000")
    assert "Certified that the sum shown has been deducted as income tax and paid to the treasury." in text

    page = taxed.get("AP/AP_TaxCertificate42.aspx?MnuCode=020510")
    page = taxed.post(page, {page.name_of("Paymentdd"): "X42 - Contracts"}, target=page.name_of("Paymentdd"))
    page = tick_types(page, "Grd_TaxType", "CheckBox1", ["S1", "S2"])
    page = taxed.post(page, year_dates(page, "FromDate", "ToDate"), button=page.name_of("PrintButton"))
    # The viewer's key holds the report's name, spaces and all, as the browser sends it encoded.
    page.text = page.text.replace("-Tax Certificate 42'", "-Tax%20Certificate%2042'")
    text = report(taxed, page)
    assert "AP_TaxCertificate42" in text and row(text, "0501", "S1", "1800.0000", "180.0000") and row(text, "0512", "S2", "600.0000", "30.0000")
    assert "AP_Nested_Data" in text and "Certified that the sum shown" in text


def statement(browser, url, types, **values):
    """Opens a statement, ticks the tax types, sets this year's dates (and the given values) and
    prints it; the page printed on."""
    page = browser.get(url)
    page = tick_types(page, "WTH_Grid", "chkH", types)
    fields = year_dates(page, "fromDate", "toDate")
    fields.update({page.name_of(k): v for k, v in values.items()})
    return browser.post(page, fields, button=page.name_of("btnPdf"))


# 86. Annual statements 141, 142 and 143 (141 also to Excel)

def test_annual_statements_print_each_years_tax_by_supplier_and_type(taxed):
    page = taxed.get("GL/AnnualStatement_141.aspx?MnuCode=010637")
    page = taxed.post(page, dict(year_dates(page, "fromDate", "toDate"), **{page.name_of("ddl_Currency"): "0001"}), button=page.name_of("btnPdf"))
    assert message(page) == "You have not selected any WHT type"
    page = tick_types(page, "WTH_Grid", "chkH", ["S1", "S2"])
    page = taxed.post(page, dict(year_dates(page, "fromDate", "toDate"), **{page.name_of("ddl_Currency"): "0001"}), button=page.name_of("btnPdf"))
    text = report(taxed, page)
    year = str(datetime.date.today().year)
    assert "AnnualStatement_141" in text and row(text, year, "0501", "S1", "2000.0000", "200.0000") and row(text, year, "0512", "S2", "3000.0000", "150.0000")
    excel = taxed.post(page, dict(year_dates(page, "fromDate", "toDate"), **{page.name_of("ddl_Currency"): "0001"}), button=page.name_of("btnExcel"))
    assert "<table" in excel.text and "AnnualStatement141" in excel.text and "150.0000" in excel.text

    for url, name in [("GL/AnnualStatement_142.aspx?MnuCode=010638", "AnnualStatement_142"), ("GL/AnnualStatement_143.aspx?MnuCode=010639", "AnnualStatement_143")]:
        text = report(taxed, statement(taxed, url, ["S1", "S2"], ddl_Currency="0001"))
        assert name in text and row(text, year, "0501", "S1", "2000.0000", "200.0000") and row(text, year, "0512", "S2", "3000.0000", "150.0000"), name


# 87. Statements 152, 153, 155 and 233

def test_statement_152_prints_each_suppliers_payments_and_the_tax_of_the_ticked_types(taxed):
    page = taxed.get("GL/Rpt_Statement_152.aspx?MnuCode=010640")
    page = taxed.post(page, {page.name_of("fromDate$dateInput"): ""}, button=page.name_of("btnPdf"))
    assert message(page) == "Date field can not be empty"
    page = tick_types(page, "WTH_Grid", "chkH", ["S2"])
    year = datetime.date.today().year
    # The range runs backwards.
    page = taxed.post(page, {page.name_of("fromDate$dateInput"): "%d-12-31" % year, page.name_of("toDate$dateInput"): "%d-01-01" % year}, button=page.name_of("btnPdf"))
    assert message(page) == "Please enter valid date range"
    page = tick_types(page, "WTH_Grid", "chkH", ["S2"])
    text = report(taxed, taxed.post(page, year_dates(page, "fromDate", "toDate"), button=page.name_of("btnPdf")))
    assert "Statement_152" in text and row(text, "0512", "3000.0000", "S2", "150.0000") and not row(text, "0501")
    # Suppliers without tax of the ticked types come in with nil tax when asked for.
    page = tick_types(page, "WTH_Grid", "chkH", ["S2"])
    page.fields = [(n, k, v, True if n.endswith("$IncldZero") else c) for n, k, v, c in page.fields]
    text = report(taxed, taxed.post(page, year_dates(page, "fromDate", "toDate"), button=page.name_of("btnPdf")))
    assert row(text, "0501", "2000.0000", "0.0000") and row(text, "0512", "3000.0000", "S2", "150.0000")

    for url, name in [("GL/Statement_153.aspx?MnuCode=010641", "Statement_153"), ("GL/Statement_155-2020.aspx?MnuCode=010642", "Statement_155"),
                      ("GL/Statement_233.aspx?MnuCode=010643", "Statement_233")]:
        text = report(taxed, statement(taxed, url, ["S1", "S2"]))
        assert name in text and row(text, "0501", "2000.0000", "S1", "200.0000") and row(text, "0512", "3000.0000", "S2", "150.0000"), name


# 88. Statement 50(3) and (3A): print and Excel

def test_statement_50_3_prints_and_exports_the_tax_by_supplier_and_type(taxed):
    page = taxed.get("GL/Statement50_3___3A_.aspx?MnuCode=010644")
    page = tick_types(page, "WTH_Grid", "chkH", ["S1", "S2"])
    page = taxed.post(page, {page.name_of("fromDate$dateInput"): "", page.name_of("ddl_Currency"): "0001"}, button=page.name_of("btnPdf"))
    assert message(page) == "Date field can not be empty"
    page = tick_types(page, "WTH_Grid", "chkH", ["S1", "S2"])
    values = dict(year_dates(page, "fromDate", "toDate"), **{page.name_of("ddl_Currency"): "0001"})
    text = report(taxed, taxed.post(page, values, button=page.name_of("btnPdf")))
    assert "Statement50(3)(3A)" in text and row(text, "0501", "S1", "2000.0000", "200.0000") and row(text, "0512", "S2", "3000.0000", "150.0000")
    excel = taxed.post(page, values, button=page.name_of("btnExcel"))
    assert "<table" in excel.text and "Statement50(3)(3A)" in excel.text and "200.0000" in excel.text
