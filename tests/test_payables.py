"""Payables transactions and enquiries: the bills of two suppliers, entered through the supplier
opening balances screen, as the bills enquiry shows them."""
import html
import re
import time

import pytest

from helpers import Browser, sign_in
from test_apsetup import OPENING, click, delete, fill_bill, post, press, print_report, row_index, sql, text

RUN = str(int(time.time()))[-5:]
CC = "77" + RUN[-3:]


def pick(browser, page, checklist, code, column="CST_CODE"):
    """Picks the code in the check list as a user does: the list filtered on the code, then its
    row double-clicked."""
    page = post(browser, page, {page.name_of(checklist + "$RadGrid1$ctl00$Filter$FilterTextBox_" + column): code},
                button=page.name_of(checklist + "$RadGrid1$ctl00$Filter$Filter_" + column))
    return post(browser, page, target=page.name_of(checklist + "$RadGrid1"), argument="FireCommand:DoubleClick:0")


@pytest.fixture(scope="module")
def bills():
    """Two suppliers with a bill each, entered on the opening balances screen with cost centre
    CC; the browser that entered them, the supplier codes and the bill numbers (each supplier's,
    in that order)."""
    sql("UPDATE GL_PARAMETERS SET PAR_CUSTSUP_MSK_ACP = '99-99-99-999', PAR_PRD_EDT_MSK_ACP = '99-999'")
    browser = Browser()
    page = sign_in(browser, "admin", "admin123")
    assert page.url.endswith("/ISHerp_GL.aspx"), page.url
    codes = ["97" + RUN[-4:] + "00" + str(n) for n in (1, 2)]
    for n, code in enumerate(codes):
        sql("INSERT IGNORE INTO AP_CUSTSUPPLIER (CST_CO_CODE, CST_TYPE, CST_CODE, CST_CODE_MASK, CST_TITLE, CST_LEVEL, CST_GRPDTL) "
            "VALUES ('0001', '2', '%s', '%s', 'Payables Supplier %d', 4, 'D')" % (code, code, n + 1))
    sql("INSERT IGNORE INTO GL_COSTCNTR (CC_CO_CODE, CC_SITE_CODE, CC_COSTCNTR_CODE, CC_COSTCNTR_CODE_MASK, CC_DESC, CC_LVL, CC_TYPE, CC_ACTIVE_TAG) "
        "VALUES ('0001', '0001', '%s', '%s', 'Payables Office', 1, '2', '1')" % (CC, CC))
    for code, invoice, gross in ((codes[0], "PB-A", "1000"), (codes[1], "PB-B", "400")):
        page = press(browser, press(browser, browser.get(OPENING), "Top_Edit"), "InsertRowBtn")
        page = fill_bill(browser, page, code, invoice + RUN, gross, "0", "0", "Payables")
        row = re.findall(r"SupplierGrid\$ctl00\$(r\d+)\$CostCenterCode\$TextBox1", page.text)[-1]
        page = pick(browser, page, "SupplierGrid$ctl00$%s$CostCenterCode" % row, CC, "CC_COSTCNTR_CODE_MASK")
        page = press(browser, page, "Top_Save")
        assert "Record Saved" in page.text
    numbers = [sql("SELECT BM_NO FROM AP_BILLMST WHERE BM_SUPP_CODE = '%s'" % code)[0][0] for code in codes]
    return browser, codes, numbers


def report_rows(report, table, *columns):
    """The rows of the report's table of that name, the named columns of each."""
    body = re.search(r'<table class="report-table" data-table="%s">(.*?)</table>' % table, report.text, re.S).group(1)
    rows = [[html.unescape(c) for c in re.findall(r"<t[hd][^>]*>(.*?)</t[hd]>", r, re.S)] for r in re.findall(r"<tr>(.*?)</tr>", body, re.S)]
    return [[r[rows[0].index(c)] for c in columns] for r in rows[1:]]


# 105. Bills enquiry

ENQUIRY = "AP/enquiriesBills.aspx?MnuCode=020401"


def listed(page, numbers):
    """The enquiry grid's rows of the bills numbered: bill, supplier, invoice, amount, paid, balance."""
    rows = re.findall(r"<tr[^>]*>(.*?)</tr>", page.text, re.S)
    cells = [[re.sub(r"<[^>]+>", "", c).strip() for c in re.findall(r"<td[^>]*>(.*?)</td>", r, re.S)] for r in rows]
    return sorted([c[0], c[2], c[4], c[5], c[6], c[8]] for c in cells if len(c) == 11 and c[0] in numbers)


def test_bills_enquiry(bills):
    browser, codes, numbers = bills
    page = browser.get(ENQUIRY)
    assert page.status == 200, text(page)[:500]
    assert listed(page, numbers) == sorted([[numbers[0], codes[0], "PB-A" + RUN, "1000.0000", "0.00", "1000.00"],
                                            [numbers[1], codes[1], "PB-B" + RUN, "400.0000", "0.00", "400.00"]])


def test_bills_enquiry_by_status_and_dates(bills):
    browser, codes, numbers = bills
    day = sql("SELECT DATE_FORMAT(BM_DT, '%%Y-%%m-%%d') FROM AP_BILLMST WHERE BM_NO = '%s'" % numbers[0])[0][0]
    page = browser.get(ENQUIRY)
    refresh = lambda verified, posted, start, end: press(browser, page, "Top_Refresh", {
        "dropFilterVerifi": verified, "dropFilterPost": posted, "rdpDateFrom$dateInput": start, "rdpDateTo$dateInput": end})
    # The bills are unverified and unposted, dated the day the opening balances gave them.
    assert [r[0] for r in listed(refresh("0", "0", day, day), numbers)] == sorted(numbers)
    assert listed(refresh("1", "2", day, day), numbers) == []
    assert listed(refresh("2", "1", "", ""), numbers) == []
    assert listed(refresh("2", "2", "2001-01-01", "2001-12-31"), numbers) == []


# 111. Supplier ledger

LEDGER = "AP/SupplierLedger.aspx?MnuCode=020501"


def test_supplier_ledger(bills):
    browser, codes, numbers = bills
    day = sql("SELECT DATE_FORMAT(BM_DT, '%%Y-%%m-%%d') FROM AP_BILLMST WHERE BM_NO = '%s'" % numbers[0])[0][0]
    page = browser.get(LEDGER)
    page = post(browser, page, {page.name_of("SupRadioButtonList"): "1"}, target=page.name_of("SupRadioButtonList") + "$1")
    report = print_report(browser, page, "btnPdf", {"SupplierCheckListFrom$TextBox1": codes[0], "SupplierCheckListTo$TextBox1": codes[1],
                                                     "fromDate$dateInput": day, "toDate$dateInput": day})
    assert report_rows(report, "SupplierLedger", "SUP_CODE", "DOC_TYPE", "DOC_NO", "REF_NO", "CREDIT", "DEBIT") == [
        [codes[0], "Bill", numbers[0], "PB-A" + RUN, "1000.0000", "0.0000"],
        [codes[1], "Bill", numbers[1], "PB-B" + RUN, "400.0000", "0.0000"]]


def test_supplier_ledger_needs_dates_and_records(bills):
    browser, codes, numbers = bills
    page = browser.get(LEDGER)
    page = press(browser, page, "btnPdf", {"fromDate$dateInput": "", "toDate$dateInput": ""})
    assert "Date field can not be empty" in text(page)
    page = press(browser, page, "btnPdf", {"fromDate$dateInput": "2001-01-01", "toDate$dateInput": "2001-01-31"})
    assert "No record Found for the given criteria" in text(page)
    assert "showAlert('" not in page.text
    # One date alone gets the same message, though bills are found (no supplier is picked).
    page = press(browser, page, "btnPdf", {"fromDate$dateInput": "2001-01-01", "toDate$dateInput": ""})
    assert "Date field can not be empty" in text(page)


# 112. Supplier age analysis


AGES = "AP/SupplierAgeAnalysis.aspx?MnuCode=020503"


def test_supplier_age_analysis(bills):
    browser, codes, numbers = bills
    day = sql("SELECT DATE_FORMAT(BM_DT, '%%d/%%m/%%Y') FROM AP_BILLMST WHERE BM_NO = '%s'" % numbers[0])[0][0]
    later = sql("SELECT DATE_FORMAT(BM_DT + INTERVAL 45 DAY, '%%Y-%%m-%%d') FROM AP_BILLMST WHERE BM_NO = '%s'" % numbers[0])[0][0]
    page = browser.get(AGES)
    # Both ends of the supplier range are picked from their lists, which fills their titles.
    page = press(browser, page, "btnPdf", {"SupplierCheckListFrom$TextBox1": codes[0], "SupplierCheckListTo$TextBox1": codes[1]})
    assert "Supplier field can not be empty" in text(page)
    page = pick(browser, pick(browser, page, "SupplierCheckListFrom", codes[0]), "SupplierCheckListTo", codes[1])
    page = pick(browser, pick(browser, page, "CostOfCenterCheckListFrom", CC, "CC_COSTCNTR_CODE_MASK"), "CostOfCenterCheckListTo", CC, "CC_COSTCNTR_CODE_MASK")
    report = print_report(browser, page, "btnPdf", {"Date$dateInput": later})
    assert report_rows(report, "SupplierAgeAnalysis", "SUP_CODE", "DOC_NO", "AGING_DATE", "DAYS", "BALANCE") == [
        [codes[0], numbers[0], day, "45", "1000.0000"], [codes[1], numbers[1], day, "45", "400.0000"]]


# 113. Supplier balance / knock-off

KNOCKOFF = "AP/SupplierBalanceKnockoffReport.aspx?MnuCode=020504"


def test_supplier_balance_knockoff(bills):
    browser, codes, numbers = bills
    day = sql("SELECT DATE_FORMAT(BM_DT, '%%Y-%%m-%%d') FROM AP_BILLMST WHERE BM_NO = '%s'" % numbers[0])[0][0]
    page = browser.get(KNOCKOFF)
    report = print_report(browser, page, "btnPdf", {"FromCode$TextBox1": codes[0], "ToCode$TextBox1": codes[1], "AsOnDate$dateInput": day})
    assert report_rows(report, "SupplierKnockOff", "SUP_CODE", "SUPBM_NO", "SUPBM_AMOUNT", "KNOCKOFF_AMOUNT", "BALANCE") == [
        [codes[0], numbers[0], "1000.0000", "0.0000", "1000.0000"], [codes[1], numbers[1], "400.0000", "0.0000", "400.0000"]]


def test_supplier_balance_knockoff_selection(bills):
    browser, codes, numbers = bills
    page = browser.get(KNOCKOFF)
    page = press(browser, page, "btnPdf", {"FromCode$TextBox1": codes[0]})
    assert "Please select Supplier code" in text(page)
    page = press(browser, page, "btnPdf", {"FromCode$TextBox1": codes[0], "ToCode$TextBox1": codes[1]})
    assert "Date field can not be empty" in text(page)
    # Discrete: only the supplier ticked in the list.
    page = post(browser, page, {page.name_of("Supplier"): "1"}, target=page.name_of("Supplier") + "$1")
    page = press(browser, page, "btnPdf")
    assert "Please select Discrete Account(s) to view Report" in text(page)
    page = post(browser, page, {page.name_of("RadgridsupplierGrid$ctl00$Filter$FilterTextBox_CST_CODE"): codes[1]},
                button=page.name_of("RadgridsupplierGrid$ctl00$Filter$Filter_CST_CODE"))
    report = print_report(browser, page, "btnPdf", {"RadgridsupplierGrid$ctl00$r0$CheckBox1": "on", "AsOnDate$dateInput": "2030-01-01"})
    assert report_rows(report, "SupplierKnockOff", "SUP_CODE", "SUPBM_NO", "BALANCE") == [[codes[1], numbers[1], "400.0000"]]


# 106. Supplier payments

PAYMENT = "AP/CashPayment.aspx?MnuCode=020203"


@pytest.fixture(scope="module")
def payment_setup(bills):
    """A bank account, voucher type SP (numbered automatically per period) that admin may use,
    withholding tax types W8 and W9 (10%) without a yearly limit, and the suppliers' sales tax rates
    (none) as their setup screen keeps them."""
    sql("UPDATE AP_CUSTSUPPLIER SET CST_STSP_RATE = 0, CST_STAX_STSP = 0 WHERE CST_CODE IN ('%s')" % "', '".join(bills[1]))
    bank = "PB" + RUN
    sql("INSERT IGNORE INTO AP_BANK (BNK_CO_CODE, BNK_CODE, BNK_NAME, BNK_TITLE, BNK_ACCODE, BNK_CSHBANKTYPE, BNK_ACTIVE) "
        "VALUES ('0001', '%s', 'Payables Bank', 'Payables Bank', '0200', '0', '1')" % bank)
    sql("INSERT IGNORE INTO GL_VCHRTYPE (VT_CO_CODE, VT_CODE, VT_TITLE, VT_SHORT_NAME, VT_SYSTYPE, VT_SYSTYPE_PRN, VT_ACTIVE, VT_SITE_CODE, VT_AUTO_NO, "
        "VT_SHOW_VCHRNUMBER, VT_INIT_AT_PER_END, VT_POST_STATUS) VALUES ('0001', 'SP', 'Supplier Payment', 'SP', '2', '2', '1', '0001', '1', '1', '1', '0')")
    sql("INSERT IGNORE INTO GL_VCHRTYPEUSER (VTU_CO_CODE, VTU_SITE_CODE, VTU_CODE, VTU_USRID, VTU_ALLOWMODIFY, VTU_ALLOWVERIFY, VTU_VERLVL) "
        "VALUES ('0001', '0001', 'SP', 'admin', '1', '1', 1)")
    sql("INSERT IGNORE INTO GL_SUPPTYPE (ST_CO_CODE, ST_SITE_CODE, ST_CODE, ST_DESC, ST_WHT_RATE, ST_WHT_LIMIT, ST_RENT) VALUES "
        "('0001', '0001', 'W8', 'Services tax 8', 8, 0, '0'), ('0001', '0001', 'W9', 'Supplies tax', 10, 0, '0')")
    return bank


def alert(page, label="lblAlert"):
    m = re.search(r'id="[^"]*%s"[^>]*>([^<]*)<' % label, page.text)
    return html.unescape(m.group(1)) if m else ""


def period_day():
    """The first day of admin's current period."""
    return sql("SELECT DATE_FORMAT(CL_ST_DT, '%Y-%m-%d') FROM GL_CALENDAR JOIN GI_USERS ON USR_ID = 'admin' "
               "AND CL_CO_CODE = USR_CRNT_CO_CODE AND CL_YEAR = USR_CRNT_YEAR AND CL_PER = USR_CRNT_PER")[0][0]


def test_supplier_payment(bills, payment_setup):
    browser, codes, numbers = bills
    day = period_day()
    page = press(browser, browser.get(PAYMENT), "Top_New")
    page = pick(browser, page, "COAB_CODEBANK", payment_setup, "BNK_CODE")
    page = pick(browser, page, "COA_AccCheckList1", codes[0])
    page = post(browser, page, {page.name_of("ddlVoucher"): "SP"}, target=page.name_of("ddlVoucher"))
    page = press(browser, page, "TopAddNewCash")
    line = lambda box: page.name_of("gv_Cash$ctl00$r0$" + box)
    page = post(browser, page, {line("txtchqamt"): "600"}, target=line("txtchqamt"))
    page = post(browser, page, {line("ddl_WHTType"): "Supplies tax"}, target=line("ddl_WHTType"))
    values = {"txtbm_no": "PY" + RUN, "txtVchrNarr": "Part of " + numbers[0], "gv_Cash$ctl00$r0$txttxamt": "600"}
    # A date outside the current period is refused.
    page = press(browser, page, "Top_Save", dict(values, **{"dtDate$dateInput": "2001-01-01"}))
    assert "Error: Voucher Date Must Be Between Current Year & Period" in text(page)
    # So is a bank code typed in that no bank has.
    page = press(browser, page, "Top_Save", dict(values, **{"dtDate$dateInput": day, "COAB_CODEBANK$TextBox1": "42" + RUN}))
    assert "Error: Invalid Bank Account Code" in text(page)
    assert sql("SELECT COUNT(*) FROM AP_PAYMENTMST WHERE PAY_NO = 'PY%s'" % RUN) == [["0"]]
    values["COAB_CODEBANK$TextBox1"] = payment_setup
    page = press(browser, page, "Top_Save", dict(values, **{"dtDate$dateInput": day}))
    assert alert(page, "lblAlert1") == "New number PY%s created." % RUN, text(page)[:500]
    voucher = alert(page).split()[2]
    assert sql("SELECT PAY_SUPPCODE, PAY_BNKCODE, PAY_BNKACC, DATE_FORMAT(PAY_DT, '%%Y-%%m-%%d'), PAY_VCHRTYPE, PAY_VCHRNO, PAY_CHEQUEAMT FROM AP_PAYMENTMST "
               "WHERE PAY_NO = 'PY%s'" % RUN) == [[codes[0], payment_setup, "0200", day, "SP", voucher, "540.0000"]]
    assert sql("SELECT PAYDTL_CHQAMT, PAYDTL_TXABLEAMT, PAYDTL_WHTTYPE, PAYDTL_WHTRATE, PAYDTL_WHTAMT, PAYDTL_CHEQUEAMT FROM AP_PAYMENTDTL "
               "WHERE PAYDTL_NO = 'PY%s'" % RUN) == [["600.0000", "600.0000", "W9", "10.0000", "60.0000", "540.0000"]]
    assert sql("SELECT ASW_WHT_TYPE, ASW_WHT_AMT FROM AP_SUPP_WHT WHERE ASW_CUST_CODE = '%s'" % codes[0]) == [["W9", "600.0000"]]
    assert sql("SELECT VM_DESC, VM_PST_TAG FROM GL_VCHRMASTER WHERE VM_VCHR_TYPE = 'SP' AND VM_NO = '%s'" % voucher) == [["Part of " + numbers[0], "0"]]
    # The list of the period's payments shows it.
    assert "PY" + RUN in text(browser.get(PAYMENT))


def test_supplier_payment_without_tax_type(bills, payment_setup):
    """A new line shows no tax type; saved so, the payment is saved once, nothing withheld, and
    the supplier's yearly total of taxed payments is left as it was."""
    browser, codes, numbers = bills
    page = press(browser, browser.get(PAYMENT), "Top_New")
    page = pick(browser, page, "COAB_CODEBANK", payment_setup, "BNK_CODE")
    page = pick(browser, page, "COA_AccCheckList1", codes[1])
    page = post(browser, page, {page.name_of("ddlVoucher"): "SP"}, target=page.name_of("ddlVoucher"))
    page = press(browser, page, "TopAddNewCash")
    line = lambda box: page.name_of("gv_Cash$ctl00$r0$" + box)
    page = post(browser, page, {line("txtchqamt"): "250"}, target=line("txtchqamt"))
    assert page.form_values()[line("ddl_WHTType")] == ""
    page = press(browser, page, "Top_Save", {"txtbm_no": "PN" + RUN, "txtVchrNarr": "Untaxed", "gv_Cash$ctl00$r0$txttxamt": "250",
                                            "dtDate$dateInput": period_day()})
    assert alert(page, "lblAlert1") == "New number PN%s created." % RUN, text(page)[:500]
    assert sql("SELECT PAY_CHEQUEAMT FROM AP_PAYMENTMST WHERE PAY_NO = 'PN%s'" % RUN) == [["250.0000"]]
    assert sql("SELECT PAYDTL_CHQAMT, IFNULL(PAYDTL_WHTTYPE, ''), PAYDTL_WHTAMT, PAYDTL_CHEQUEAMT FROM AP_PAYMENTDTL WHERE PAYDTL_NO = 'PN%s'" % RUN) == [
        ["250.0000", "", "0.0000", "250.0000"]]
    assert sql("SELECT COUNT(*) FROM AP_SUPP_WHT WHERE ASW_CUST_CODE = '%s'" % codes[1]) == [["0"]]
    # Paid twice with the supplies tax (no yearly limit), the second payment is taxed on its own
    # amount only, and the yearly total holds both.
    from test_payables_process import pay
    pay(browser, payment_setup, codes[1], "300", "42A" + RUN)
    pay(browser, payment_setup, codes[1], "200", "42B" + RUN)
    assert sql("SELECT PAYDTL_NO, PAYDTL_WHTAMT, PAYDTL_CHEQUEAMT FROM AP_PAYMENTDTL WHERE PAYDTL_NO IN ('42A%s', '42B%s') ORDER BY 1" % (RUN, RUN)) == [
        ["42A" + RUN, "30.0000", "270.0000"], ["42B" + RUN, "20.0000", "180.0000"]]
    assert sql("SELECT ASW_WHT_TYPE, ASW_WHT_AMT FROM AP_SUPP_WHT WHERE ASW_CUST_CODE = '%s'" % codes[1]) == [["W9", "500.0000"]]


def test_cash_and_bank_accounts_offered(bills):
    """A bank and a cash account made on the AP cash/bank screen are offered by the payment
    screen (its bank, and its cash account in cash mode) and the post-dated cheque screen."""
    browser = bills[0]
    for code, title, kind in (("BO" + RUN, "Offered bank", "0"), ("CO" + RUN, "Offered cash", "1")):
        page = click(browser, browser.get("AP/CashBank.aspx?MnuCode=020104"), "Top_New")
        page = click(browser, page, "Top_Save", {"txt_Code": code, "txtTitle": title, "bnk_name": title,
                                                 "TextBox1": "0200", "bnk_type": kind, "Actv": "on"})
        assert "Cash Bank Added Successfully" in page.text
    page = pick(browser, press(browser, browser.get(PAYMENT), "Top_New"), "COAB_CODEBANK", "BO" + RUN, "BNK_CODE")
    assert re.search(r'value="Offered bank"[^>]*_txtBnk_title"', page.text)
    page = pick(browser, press(browser, browser.get(PAYMENT + "&case=1"), "Top_New"), "COAB_CODECASH", "CO" + RUN, "BNK_CODE")
    assert re.search(r'value="Offered cash"[^>]*_txtCash_title"', page.text)
    page = pick(browser, click(browser, browser.get("AP/PstDtdChq.aspx?MnuCode=020206"), "Top_New"), "BankCheckList", "BO" + RUN, "BNK_CODE")
    assert 'value="BO%s"' % RUN in page.text


def test_cash_account_listed_after_ten_bank_accounts(bills):
    """The cash list offers on its first page a cash account whose code comes after those of ten
    bank accounts."""
    browser = bills[0]
    for n in range(11):
        title = "Listed %d" % n
        page = click(browser, browser.get("AP/CashBank.aspx?MnuCode=020104"), "Top_New")
        page = click(browser, page, "Top_Save", {"txt_Code": "L%s%02d" % (RUN, n), "txtTitle": title, "bnk_name": title,
                                                 "TextBox1": "0200", "bnk_type": "1" if n == 10 else "0", "Actv": "on"})
        assert "Cash Bank Added Successfully" in page.text
    page = pick(browser, press(browser, browser.get(PAYMENT + "&case=1"), "Top_New"), "COAB_CODECASH", "L" + RUN, "BNK_CODE")
    assert re.search(r'value="Listed 10"[^>]*_txtCash_title"', page.text)
    sql("DELETE FROM AP_BANK WHERE BNK_CODE LIKE 'L%s%%'" % RUN)


# 107, 108. Supplier debit and credit vouchers

@pytest.fixture(scope="module")
def note_setup(bills):
    """Voucher type SN in rupees, numbering of the debit vouchers (204) of type code 2 with prefix
    DV and voucher type SN, a purchase returns account, and the suppliers' payables account
    (their link to the chart of accounts)."""
    sql("INSERT IGNORE INTO GL_VCHRTYPE (VT_CO_CODE, VT_CODE, VT_TITLE, VT_SHORT_NAME, VT_SYSTYPE, VT_SYSTYPE_PRN, VT_ACTIVE, VT_SITE_CODE, VT_AUTO_NO, "
        "VT_SHOW_VCHRNUMBER, VT_INIT_AT_PER_END, VT_POST_STATUS, VT_CURR_CODE) VALUES ('0001', 'SN', 'Supplier Notes', 'SN', '1', '1', '1', '0001', '1', '1', '1', '0', '0001')")
    sql("INSERT IGNORE INTO GL_VCHRTYPEUSER (VTU_CO_CODE, VTU_SITE_CODE, VTU_CODE, VTU_USRID, VTU_ALLOWMODIFY, VTU_ALLOWVERIFY, VTU_VERLVL) "
        "VALUES ('0001', '0001', 'SN', 'admin', '1', '1', 1)")
    sql("INSERT IGNORE INTO PKG_DOCSETUP_DTL (DSD_CO_CODE, DSD_SITE_CODE, DSD_DOCID, DSD_TYPE_CODE, DSD_DOCNAME, DSD_MASK, DSD_PREFIX, DSD_AUTOGEN, DSD_INITLZONPER, "
        "DSD_VCHRTYPE, DSD_SHOWNUMBER, DSD_USESAMEVCHRNO) VALUES ('0001', '0001', 204, '2', 'Debit Voucher', '99999', 'DV', '1', '0', 'SN', '1', '0')")
    sql("INSERT IGNORE INTO GL_CHARTOFACC (CA_CO_CODE, CA_SITE_CODE, CA_ACC_CODE, CA_ACC_CODE_MASK, CA_TITLE, CA_TYPE, CA_LVL, CA_NATURE, CA_ACCOUNT_TYPE, CA_ACTIVE_TAG, CA_ISNEGATIVE) VALUES "
        "('0001', '0001', '0610', '06-10', 'Purchase Returns', '2', 1, '4', '0', '1', '1'), ('0001', '0001', '0620', '06-20', 'Trade Payables', '2', 1, '2', '0', '1', '1')")
    sql("UPDATE AP_CUSTSUPPLIER SET CST_LNKCODE = '0620' WHERE CST_CODE IN ('%s')" % "', '".join(bills[1]))


def new_note(browser, url, supplier, amount, account, net, doc_type="2"):
    """Opens a new voucher of the document type (2 unless told; on its voucher type SN) and fills
    it in: the supplier, its amount, and one line on the account with that net amount."""
    page = browser.get(url)
    assert page.status == 200
    page = post(browser, page, {page.name_of("doc_type"): doc_type}, target=page.name_of("doc_type"))
    page = press(browser, page, "Top_New")
    if page.form_values()[page.name_of("VCHR_DROP")] != "SN":
        page = post(browser, page, {page.name_of("VCHR_DROP"): "SN"}, target=page.name_of("VCHR_DROP"))
    page = pick(browser, page, "SupplierCheckList", supplier)
    page = pick(browser, page, "glVchDetail$ctl02$row_ChartOfAccountCheckList", account, "CA_ACC_CODE")
    return post(browser, page, {page.name_of("AMOUNT_TXT"): amount, page.name_of("NARATION_TXT"): "Returned goods",
                                page.name_of("glVchDetail$ctl02$TXT_gross_amt"): net, page.name_of("glVchDetail$ctl02$TXT_net_amt"): net,
                                page.name_of("glVchDetail$ctl02$TXT_desc"): "Damaged"}, target=page.name_of("AMOUNT_TXT"))


def message(page):
    m = re.search(r'id="[^"]*lblMessage"[^>]*>([^<]*)<', page.text)
    return html.unescape(m.group(1)).strip() if m else ""


def test_supplier_debit_voucher(bills, note_setup, bill_setup):
    browser, codes, numbers = bills
    page = new_note(browser, "AP/DVoucher_Supplier.aspx?MnuCode=020204", codes[1], "250", "0610", "150")
    # The lines must add up to the voucher's amount.
    page = press(browser, page, "Top_Save")
    assert "You have specified different amount in debit and credit" in message(page)
    page = press(browser, page, "Top_Save", {"AMOUNT_TXT": "150"})
    assert message(page) == "Voucher Save successfully", text(page)[:800]
    note, voucher = sql("SELECT DNM_NO, DNM_VCHR_NO FROM AP_DRCRNOTE_MST WHERE DNM_CUST_CODE = '%s' AND DNM_TYPE = '1' AND DNM_DOCTYPE = '2'" % codes[1])[0]
    assert note.startswith("DV")
    assert sql("SELECT DNM_AMOUNT, DNM_VCHR_TYPE, DNM_DESC FROM AP_DRCRNOTE_MST WHERE DNM_NO = '%s'" % note) == [["150.0000", "SN", "Returned goods"]]
    assert sql("SELECT DND_DCN_GL_ACC_CODE, DND_GROSSAMT, DND_NET_AMT, DND_DESC FROM AP_DRCRNOTE_DTL WHERE DND_NO = '%s'" % note) == [["0610", "150.0000", "150.0000", "Damaged"]]
    # The voucher debits the supplier's payables account and credits the line's account (its
    # sales tax and excise lines are nil).
    assert sql("SELECT VD_ACC_CODE, VD_DR_AMT, VD_CR_AMT FROM GL_VCHRDETAIL WHERE VD_VCHR_TYPE = 'SN' AND VD_VCHR_NO = '%s' "
               "AND VD_DR_AMT + VD_CR_AMT <> 0 ORDER BY VD_TRANS_NO" % voucher) == [["0620", "150.0000", "0.0000"], ["0610", "0.0000", "150.0000"]]
    # A line with 10% sales tax (20 on 200): the tax line credits the tax amount, so the voucher
    # balances.
    page = new_note(browser, "AP/DVoucher_Supplier.aspx?MnuCode=020204", codes[1], "220", "0610", "200")
    # The line's party is picked without an error.
    page = pick(browser, page, "glVchDetail$ctl02$SubLedgerCheckList_1", bill_setup, "PS_PARTY_CODE")
    assert message(page) == ""
    page = pick(browser, page, "glVchDetail$ctl02$row_ChartOfAccountCheckList_STAX", "0610", "CA_ACC_CODE")
    page = press(browser, page, "Top_Save", {"glVchDetail$ctl02$TXT_stax_rate": "10", "glVchDetail$ctl02$TXT_sale_tax_amt": "20",
                                            "glVchDetail$ctl02$TXT_net_amt": "220"})
    assert message(page) == "Voucher Save successfully", text(page)[:800]
    note, voucher = sql("SELECT DNM_NO, DNM_VCHR_NO FROM AP_DRCRNOTE_MST WHERE DNM_CUST_CODE = '%s' AND DNM_TYPE = '1' AND DNM_AMOUNT = 220" % codes[1])[0]
    assert sql("SELECT VD_ACC_CODE, VD_DR_AMT, VD_CR_AMT FROM GL_VCHRDETAIL WHERE VD_VCHR_TYPE = 'SN' AND VD_VCHR_NO = '%s' "
               "AND VD_DR_AMT + VD_CR_AMT <> 0 ORDER BY VD_TRANS_NO" % voucher) == [
        ["0620", "220.0000", "0.0000"], ["0610", "0.0000", "200.0000"], ["0610", "0.0000", "20.0000"]]
    # Deleted (its row clicked in the list), the note takes its voucher with it.
    page = browser.get("AP/DVoucher_Supplier.aspx?MnuCode=020204")
    page = post(browser, page, {page.name_of("doc_type"): "2"}, target=page.name_of("doc_type"))
    page = delete(browser, page, {"grd_Vchrs": row_index(page, note)})
    assert message(page) == "Voucher Delete successfully"
    assert sql("SELECT COUNT(*) FROM AP_DRCRNOTE_MST WHERE DNM_NO = '%s'" % note) == [["0"]]
    assert sql("SELECT COUNT(*) FROM GL_VCHRMASTER WHERE VM_VCHR_TYPE = 'SN' AND VM_NO = '%s'" % voucher) == [["0"]]
    assert sql("SELECT COUNT(*) FROM GL_VCHRDETAIL WHERE VD_VCHR_TYPE = 'SN' AND VD_VCHR_NO = '%s'" % voucher) == [["0"]]


def test_supplier_credit_voucher(bills, note_setup, bill_setup):
    browser, codes, numbers = bills
    # Its numbering (document 205) comes with the program.
    page = new_note(browser, "AP/CVoucher_Supplier.aspx?MnuCode=020205", codes[0], "80", "0610", "80", doc_type="1")
    page = pick(browser, page, "glVchDetail$ctl02$SubLedgerCheckList_1", bill_setup, "PS_PARTY_CODE")
    assert message(page) == ""
    # A line of no amount is refused.
    page = press(browser, page, "Top_Save", {"glVchDetail$ctl02$TXT_gross_amt": "0", "glVchDetail$ctl02$TXT_net_amt": "0", "AMOUNT_TXT": "0"})
    assert "You have specified an invalid amount. Must be greater than zero" in message(page)
    page = press(browser, page, "Top_Save", {"glVchDetail$ctl02$TXT_gross_amt": "80", "glVchDetail$ctl02$TXT_net_amt": "80", "AMOUNT_TXT": "80"})
    assert message(page) == "Vocuher Save successfully", text(page)[:800]
    note, voucher = sql("SELECT DNM_NO, DNM_VCHR_NO FROM AP_DRCRNOTE_MST WHERE DNM_CUST_CODE = '%s' AND DNM_TYPE = '2' AND DNM_DOCTYPE = '1'" % codes[0])[0]
    assert note.startswith("CV")
    assert sql("SELECT DNM_AMOUNT, DNM_VCHR_TYPE FROM AP_DRCRNOTE_MST WHERE DNM_NO = '%s'" % note) == [["80.0000", "SN"]]
    assert sql("SELECT DND_DCN_GL_ACC_CODE, DND_NET_AMT, DND_TYPE FROM AP_DRCRNOTE_DTL WHERE DND_NO = '%s'" % note) == [["0610", "80.0000", "2"]]
    # The voucher credits the supplier's payables account and debits the line's account.
    assert sql("SELECT VD_ACC_CODE, VD_DR_AMT, VD_CR_AMT FROM GL_VCHRDETAIL WHERE VD_VCHR_TYPE = 'SN' AND VD_VCHR_NO = '%s' "
               "AND VD_DR_AMT + VD_CR_AMT <> 0 ORDER BY VD_TRANS_NO" % voucher) == [["0620", "0.0000", "80.0000"], ["0610", "80.0000", "0.0000"]]
    # Another one, deleted (its row clicked in the list), takes its voucher with it.
    page = press(browser, new_note(browser, "AP/CVoucher_Supplier.aspx?MnuCode=020205", codes[0], "30", "0610", "30", doc_type="1"), "Top_Save")
    assert message(page) == "Vocuher Save successfully", text(page)[:800]
    note, voucher = sql("SELECT DNM_NO, DNM_VCHR_NO FROM AP_DRCRNOTE_MST WHERE DNM_CUST_CODE = '%s' AND DNM_TYPE = '2' AND DNM_AMOUNT = 30" % codes[0])[0]
    page = browser.get("AP/CVoucher_Supplier.aspx?MnuCode=020205")
    page = post(browser, page, {page.name_of("doc_type"): "1"}, target=page.name_of("doc_type"))
    page = delete(browser, page, {"grd_Vchrs": row_index(page, note)})
    assert message(page) == "Vocuher Delete successfully"
    assert sql("SELECT COUNT(*) FROM GL_VCHRDETAIL WHERE VD_VCHR_TYPE = 'SN' AND VD_VCHR_NO = '%s'" % voucher) == [["0"]]


@pytest.mark.parametrize("url, doc_type, saved, edited", [
    ("AP/DVoucher_Supplier.aspx?MnuCode=020204", "2", "Voucher Save successfully", "Voucher Edit successfully"),
    ("AP/CVoucher_Supplier.aspx?MnuCode=020205", "1", "Vocuher Save successfully", "Vocuher Edit successfully")])
def test_supplier_voucher_of_two_lines_edited(bills, note_setup, url, doc_type, saved, edited):
    """A voucher of two lines, opened for edit (its row clicked in the list), shows each line as
    saved; saved again, it keeps both."""
    browser, codes, numbers = bills
    page = press(browser, new_note(browser, url, codes[1], "175", "0610", "120", doc_type=doc_type), "btnAddRow")
    page = pick(browser, page, "glVchDetail$ctl03$row_ChartOfAccountCheckList", "0610", "CA_ACC_CODE")
    page = press(browser, page, "Top_Save", {"glVchDetail$ctl03$TXT_gross_amt": "55", "glVchDetail$ctl03$TXT_net_amt": "55",
                                            "glVchDetail$ctl03$TXT_desc": "Torn"})
    assert message(page) == saved, text(page)[:800]
    note = sql("SELECT DNM_NO FROM AP_DRCRNOTE_MST WHERE DNM_CUST_CODE = '%s' AND DNM_DOCTYPE = '%s' AND DNM_AMOUNT = 175" % (codes[1], doc_type))[0][0]
    lines = "SELECT DND_DCN_GL_ACC_CODE, DND_NET_AMT, DND_DESC FROM AP_DRCRNOTE_DTL WHERE DND_NO = '%s' ORDER BY DND_TRANSNO" % note
    assert sql(lines) == [["0610", "120.0000", "Damaged"], ["0610", "55.0000", "Torn"]]
    # The voucher's type is shown with the description of the note type of its code.
    sql("INSERT IGNORE INTO AP_DRCRNOTE_TYPE (DCN_CO_CODE, DCN_CODE, DCN_DESC) VALUES ('0001', 'SN', 'Supplier note type')")
    try:
        page = browser.get(url)
        page = post(browser, page, {page.name_of("doc_type"): doc_type}, target=page.name_of("doc_type"))
        page = press(browser, page, "Top_Edit", {"grd_Vchrs": row_index(page, note)})
        assert [page.form_values()[page.name_of("glVchDetail$ctl0%d$TXT_desc" % row)] for row in (2, 3)] == ["Damaged", "Torn"]
        assert [page.form_values()[page.name_of(box)] for box in ("Txt_VouchType", "Txt_VouchDesc")] == ["SN", "Supplier note type"]
    finally:
        sql("DELETE FROM AP_DRCRNOTE_TYPE WHERE DCN_CO_CODE = '0001' AND DCN_CODE = 'SN'")
    page = press(browser, page, "Top_Save")
    assert message(page) == edited, text(page)[:800]
    assert sql(lines) == [["0610", "120.0000", "Damaged"], ["0610", "55.0000", "Torn"]]
    # Opened again on the same page, it shows its lines again.
    page = press(browser, page, "Top_Edit", {"grd_Vchrs": row_index(page, note)})
    assert message(page) == "", message(page)
    assert [page.form_values()[page.name_of("glVchDetail$ctl0%d$TXT_desc" % row)] for row in (2, 3)] == ["Damaged", "Torn"]


# 104. Supplier bills

BILLS = "AP/Bills.aspx?MnuCode=020202"


@pytest.fixture(scope="module")
def bill_setup(bills, note_setup):
    """A party (sub-ledger) PB + RUN for the bill; the bill is made with voucher type SN."""
    party = "PB" + RUN
    sql("INSERT IGNORE INTO GL_PARTYSTP (PS_CO_CODE, PS_SITE_CODE, PS_PARTY_CODE, PS_PARTY_DESC) VALUES ('0001', '0001', '%s', 'Bill Party')" % party)
    return party


def test_supplier_bill(bills, bill_setup):
    browser, codes, numbers = bills
    day = period_day()
    page = press(browser, browser.get(BILLS), "Top_New")
    page = post(browser, page, {page.name_of("ddlVchType"): "SN"}, target=page.name_of("ddlVchType"))
    # A bill needs its supplier.
    page = press(browser, page, "Top_Save", {"txtbm_no": "1"})
    assert "You have not specified supplier code." in text(page)
    page = pick(browser, page, "SupplierCheckList", codes[1])
    page = pick(browser, page, "CostOfCenterCheckList", CC, "CC_COSTCNTR_CODE_MASK")
    page = pick(browser, page, "SubLedgerCheckList", bill_setup, "PS_PARTY_CODE")
    line = lambda box, row=0: page.name_of("gv_Cheque$ctl00$r%d$%s" % (row, box))
    for row, qty, rate in ((0, "4", "25"), (1, "2", "15")):
        page = press(browser, page, "TopAddNewCheque") if row else page
        page = pick(browser, page, "gv_Cheque$ctl00$r%d$txtDebitAccount" % row, "0610", "CA_ACC_CODE")
        # The picked account is shown in the line's box.
        assert page.form_values()[line("txtDebitAccount$TextBox1", row)] == "06-10"
        page = post(browser, page, {line("txtQtyRec", row): qty}, target=line("txtQtyRec", row))
        page = post(browser, page, {line("txtRate", row): rate}, target=line("txtRate", row))
        if not row:
            # The sales tax type picked, its rate is typed in; the line's net is shown with it.
            page = post(browser, page, {line("ddl_STaxType"): "1"}, target=line("ddl_STaxType"))
            assert page.status == 200 and alert(page, "lblError") == "", alert(page, "lblError")
            page = post(browser, page, {line("txtSTaxRate"): "10"}, target=line("txtSTaxRate"))
            assert page.form_values()[line("txtNetAmt")] == "110.00"
    # A third line added, then its row clicked and deleted, leaves the two lines.
    page = press(browser, page, "TopAddNewCheque")
    assert "gv_Cheque$ctl00$r2$" in page.text
    page = press(browser, page, "TopDeleteCheque", {"gv_Cheque": "2"})
    assert alert(page, "lblError") == "" and "gv_Cheque$ctl00$r2$" not in page.text, alert(page, "lblError")
    page = press(browser, page, "Top_Save", {"txtbm_no": "1", "txtSuppInv": "INV" + RUN, "dtDate$dateInput": day, "rdSuppDate$dateInput": day,
                                            "rdSTaxDt$dateInput": day, "txtVchrNarr": "Stationery"})
    bill = alert(page).split()[2]
    assert alert(page) == "Bill Number %s Created." % bill, text(page)[:1500]
    assert sql("SELECT BM_SUPP_CODE, BM_VCHR_TYPE, BM_NARR FROM AP_BILLMST WHERE BM_NO = '%s'" % bill) == [[codes[1], "SN", "Stationery"]]
    lines = "SELECT BD_DEBIT_ACC, BD_QTY_RECVD, BD_RATE, BD_GROSS_AMT, BD_SALESTAX_AMT, BD_NET_AMT FROM AP_BILLDTL WHERE BD_NO = '%s' ORDER BY BD_TRANSNO" % bill
    second = ["0610", "2.0000", "15.0000", "30.0000", "0.0000", "30.0000"]
    assert sql(lines) == [["0610", "4.0000", "25.0000", "100.0000", "10.0000", "110.0000"], second]
    # Opened for edit (its row clicked in the list), the bill shows its lines; saved again under
    # another narration and the first line's rate, it keeps both lines.
    page = browser.get(BILLS)
    page = press(browser, page, "Top_Edit", {"gv_lstBills": row_index(page, bill)})
    assert alert(page, "lblError") == "", alert(page, "lblError")
    assert 'value="25.0000"' in page.text and 'value="15.0000"' in page.text and 'value="Stationery"' in page.text
    page = post(browser, page, {line("txtRate"): "30"}, target=line("txtRate"))
    page = press(browser, page, "Top_Save", {"txtVchrNarr": "Stationery and ink"})
    assert alert(page) == "Bill Number %s Updated." % bill, text(page)[:1500]
    assert sql("SELECT BM_NARR FROM AP_BILLMST WHERE BM_NO = '%s'" % bill) == [["Stationery and ink"]]
    assert sql(lines) == [["0610", "4.0000", "30.0000", "120.0000", "12.0000", "132.0000"], second]


def test_bill_aged_on_its_basis(bills, bill_setup):
    """A bill entered on the bills screen, aged on its document date, is listed when the age
    analysis is asked on the document date, and not on the delivery date."""
    browser, codes, numbers = bills
    bill = sql("SELECT BM_NO FROM AP_BILLMST WHERE BM_SUPP_CODE = '%s' AND BM_OPNBAL_TAG = 0" % codes[1])[0][0]
    page = pick(browser, pick(browser, browser.get(AGES), "SupplierCheckListFrom", codes[1]), "SupplierCheckListTo", codes[1])
    page = pick(browser, pick(browser, page, "CostOfCenterCheckListFrom", CC, "CC_COSTCNTR_CODE_MASK"), "CostOfCenterCheckListTo", CC, "CC_COSTCNTR_CODE_MASK")
    ages = lambda page, basis: report_rows(print_report(browser, page, "btnPdf", {"Date$dateInput": "2030-01-01", "rdoClcBasis": basis}),
                                           "SupplierAgeAnalysis", "DOC_NO")
    assert [bill] in ages(page, "2") and [bill] not in ages(page, "1")
    # Set to age on the invoice date, the bill keeps that basis when opened and saved again.
    for aging in ("1", None):
        page = browser.get(BILLS)
        page = press(browser, page, "Top_Edit", {"gv_lstBills": row_index(page, bill)})
        if aging:
            page = post(browser, page, {page.name_of("ddlAging"): aging}, target=page.name_of("ddlAging"))
        page = press(browser, page, "Top_Save")
        assert alert(page) == "Bill Number %s Updated." % bill, text(page)[:1500]
    assert sql("SELECT BM_AGING_TAG FROM AP_BILLMST WHERE BM_NO = '%s'" % bill) == [["1"]]


def test_bill_verified(bills, bill_setup):
    """With a verification level of the user for bills (program 195) and the bills' preference
    PKCP 1300 on, Verify on the bill clicked in the list marks it verified."""
    browser, codes, numbers = bills
    bill = sql("SELECT BM_NO FROM AP_BILLMST WHERE BM_SUPP_CODE = '%s' AND BM_OPNBAL_TAG = 0" % codes[1])[0][0]
    sql("INSERT IGNORE INTO PKG_DOCSETUP_VER (DSV_CO_CODE, DSV_SITE_CODE, DSV_PRGID, DSV_USERID, DSV_VERLVL, DSV_DESC) VALUES ('0001', '0001', 195, 'admin', 1, 'Checked by')")
    sql("INSERT IGNORE INTO GL_PREFDETAIL (PD_CO_CODE, PD_SITE_CODE, PD_APPCODE, PD_PRGCODE, PD_PROPERTYCODE, PD_PROPERTYDESC, PD_TYPE, PD_USERVALUE) "
        "VALUES ('0001', '0001', '03', 'PKCP', '0000001300', 'Bills verified on the bills screen', 'C', '1')")
    try:
        page = browser.get(BILLS)
        page = press(browser, page, "Top_Verify", {"gv_lstBills": row_index(page, bill)})
        assert message(page) == "Bill %s Verified Successfully" % bill, text(page)[:800]
        assert sql("SELECT BM_VER_TAG FROM AP_BILLMST WHERE BM_NO = '%s'" % bill) == [["1"]]
        # Post on it then marks it posted.
        page = browser.get(BILLS)
        page = press(browser, page, "Top_Post", {"gv_lstBills": row_index(page, bill)})
        assert message(page) == "Bill %s Posted Successfully" % bill, text(page)[:800]
        assert sql("SELECT BM_VER_TAG, BM_PST_TAG FROM AP_BILLMST WHERE BM_NO = '%s'" % bill) == [["1", "1"]]
    finally:
        sql("DELETE FROM PKG_DOCSETUP_VER WHERE DSV_PRGID = 195; DELETE FROM GL_PREFDETAIL WHERE PD_APPCODE = '03' AND PD_PRGCODE = 'PKCP'")


def test_supplier_ledger_holds_payments_and_vouchers(bills, payment_setup, note_setup):
    """After the payment and the debit and credit vouchers above, the ledger holds each of them:
    the payment at what it settles (the cheque and the tax withheld)."""
    browser, codes, numbers = bills
    page = browser.get(LEDGER)
    page = post(browser, page, {page.name_of("SupRadioButtonList"): "1"}, target=page.name_of("SupRadioButtonList") + "$1")
    report = print_report(browser, page, "btnPdf", {"SupplierCheckListFrom$TextBox1": codes[0], "SupplierCheckListTo$TextBox1": codes[1],
                                                     "fromDate$dateInput": "2026-01-01", "toDate$dateInput": "2030-12-31"})
    rows = report_rows(report, "SupplierLedger", "SUP_CODE", "DOC_TYPE", "CREDIT", "DEBIT")
    assert [codes[0], "Payment", "0.0000", "600.0000"] in rows and [codes[0], "Credit Voucher", "80.0000", "0.0000"] in rows
    assert [codes[1], "Debit Voucher", "0.0000", "150.0000"] in rows


def test_age_analysis_less_knock_off(bills, payment_setup):
    """After the payment above, 600 of it knocked off the first supplier's bill (1000) on the
    knock-off screen, the age analysis prints what is left of the bill."""
    from test_payables_process import alerts, knock_off
    browser, codes, numbers = bills
    assert alerts(knock_off(browser, codes[0], "600")) == ["KnockOff sucesfully perform on " + codes[0]]
    page = pick(browser, pick(browser, browser.get(AGES), "SupplierCheckListFrom", codes[0]), "SupplierCheckListTo", codes[0])
    page = pick(browser, pick(browser, page, "CostOfCenterCheckListFrom", CC, "CC_COSTCNTR_CODE_MASK"), "CostOfCenterCheckListTo", CC, "CC_COSTCNTR_CODE_MASK")
    report = print_report(browser, page, "btnPdf", {"Date$dateInput": "2030-01-01"})
    assert report_rows(report, "SupplierAgeAnalysis", "DOC_NO", "BALANCE") == [[numbers[0], "400.0000"]]
