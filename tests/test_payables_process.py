"""Payables cheques and processes: the suppliers' post-dated cheques and their list, the knock-off
of bills against payments and debit notes, and the bank letters, each driven from its screen on
the bills of two suppliers entered through the opening balances screen."""
import html
import re
import time

import pytest

from helpers import Browser, sign_in
from test_apsetup import OPENING, click, delete, fill_bill, post, press, print_report, row_index, save_supplier, sql, text
from test_payables import PAYMENT, alert, message, new_note, note_setup, payment_setup, period_day, pick, report_rows
from test_tax_challans import CHALLANS, listed

RUN = str(int(time.time()))[-5:]
SUPPLIERS = "AP/Supplier_Setup.aspx?app=AP&MnuCode=020102"


@pytest.fixture(scope="module")
def bills():
    """Two suppliers with a bill each (1000 and 400), entered on the opening balances screen, and
    two banks; the browser, the supplier codes, their bill numbers and the bank codes. (Named as
    the payables tests' fixture, so that their payment setup takes these suppliers.)"""
    sql("UPDATE GL_PARAMETERS SET PAR_CUSTSUP_MSK_ACP = '99-99-99-999', PAR_PRD_EDT_MSK_ACP = '99-999'")
    browser = Browser()
    page = sign_in(browser, "admin", "admin123")
    assert page.url.endswith("/ISHerp_GL.aspx"), page.url
    codes = ["94" + RUN[-4:] + "00" + str(n) for n in (1, 2)]
    banks = ["P" + RUN + "A", "P" + RUN + "B"]
    page = save_supplier(browser, click(browser, browser.get(SUPPLIERS), "Top_New"), codes[0][:6], "Process group", detail=False)
    for n, (code, bank) in enumerate(zip(codes, banks)):
        page = save_supplier(browser, click(browser, page, "Top_New"), code, "Process Supplier %d" % (n + 1))
        assert "Activity has been performed Successfully" in page.text
        sql("INSERT IGNORE INTO AP_BANK (BNK_CO_CODE, BNK_CODE, BNK_NAME, BNK_TITLE, BNK_ACCODE, BNK_CSHBANKTYPE, BNK_ACTIVE) "
            "VALUES ('0001', '%s', 'Process Bank %d', 'Process Bank %d', '0200', '0', '1')" % (bank, n + 1, n + 1))
    for code, invoice, gross in ((codes[0], "KA-", "1000"), (codes[1], "KB-", "400")):
        page = press(browser, press(browser, browser.get(OPENING), "Top_Edit"), "InsertRowBtn")
        page = press(browser, fill_bill(browser, page, code, invoice + RUN, gross, "0", "0", "Process"), "Top_Save")
        assert "Record Saved" in page.text
    numbers = [sql("SELECT BM_NO FROM AP_BILLMST WHERE BM_SUPP_CODE = '%s'" % code)[0][0] for code in codes]
    return browser, codes, numbers, banks


# 109. Supplier post-dated cheques

CHEQUES = "AP/PstDtdChq.aspx?MnuCode=020206"


def new_cheque(browser, code, bank, supplier, number, day, amount):
    """A new post-dated cheque: its bank and supplier picked from their lists, the rest typed in,
    then saved."""
    page = click(browser, browser.get(CHEQUES), "Top_New")
    page = pick(browser, page, "BankCheckList", bank, "BNK_CODE")
    page = pick(browser, page, "SupplierCheckList", supplier)
    return press(browser, page, "Top_Save", {"txt_Code": code, "bnk_chqno": number, "Date$dateInput": day, "Amnt": amount})


@pytest.fixture(scope="module")
def cheques(bills):
    """A post-dated cheque of each supplier on its own bank, dated the first day of the period."""
    browser, codes, numbers, banks = bills
    day = period_day()
    for n in (0, 1):
        page = new_cheque(browser, "Q%d%s" % (n, RUN), banks[n], codes[n], "77%d%s" % (n, RUN), day, ("350", "125")[n])
        assert message(page) == "Post Dated Cheque Added Successfully", text(page)[:600]
    return day


def test_post_dated_cheques(bills, cheques):
    browser, codes, numbers, banks = bills
    assert sql("SELECT PDC_CHQ_CODE, PDC_BANK, PDC_CHQ_NO, DATE_FORMAT(PDC_DATE, '%%Y-%%m-%%d'), PDC_CST_TYPE, PDC_CST_CODE, PDC_AMT FROM AP_POSTDTCHQ "
               "WHERE PDC_CHQ_CODE LIKE 'Q_%s' ORDER BY 1" % RUN) == [
        ["Q0" + RUN, banks[0], "770" + RUN, cheques, "2", codes[0], "350.0000"],
        ["Q1" + RUN, banks[1], "771" + RUN, cheques, "2", codes[1], "125.0000"]]
    report = print_report(browser, browser.get(CHEQUES))
    rows = report_rows(report, "PstDtdChq", "PDC_CHQ_CODE", "BNK_NAME", "PDC_CST_CODE", "PDC_AMT")
    assert ["Q0" + RUN, "Process Bank 1", codes[0], "350.0000"] in rows and ["Q1" + RUN, "Process Bank 2", codes[1], "125.0000"] in rows


def test_post_dated_cheque_needs_code_then_edit_and_delete(bills, cheques):
    browser, codes, numbers, banks = bills
    # Without a code nothing is saved and Save stays on to put it right.
    page = new_cheque(browser, "", banks[0], codes[1], "779" + RUN, cheques, "90")
    assert "Added Successfully" not in text(page)
    assert sql("SELECT COUNT(*) FROM AP_POSTDTCHQ WHERE PDC_CHQ_NO = '779%s'" % RUN) == [["0"]]
    page = press(browser, page, "Top_Save", {"txt_Code": "Q9" + RUN})
    assert message(page) == "Post Dated Cheque Added Successfully"
    # Edit the cheque picked in the grid (its row click keeps the code), then delete it.
    page = click(browser, browser.get(CHEQUES), "Top_Edit", {"PstDtdChq_code": "Q9" + RUN})
    assert 'value="779%s"' % RUN in page.text
    page = press(browser, page, "Top_Save", {"Amnt": "95"})
    assert message(page) == "Post Dated Cheque Updated Successfully"
    assert sql("SELECT PDC_AMT, PDC_CST_CODE FROM AP_POSTDTCHQ WHERE PDC_CHQ_CODE = 'Q9%s'" % RUN) == [["95.0000", codes[1]]]
    # Its date changed, then edited again without touching the date: the date stays.
    day = cheques[:8] + "20"
    page = press(browser, click(browser, browser.get(CHEQUES), "Top_Edit", {"PstDtdChq_code": "Q9" + RUN}), "Top_Save", {"Date$dateInput": day})
    page = press(browser, click(browser, browser.get(CHEQUES), "Top_Edit", {"PstDtdChq_code": "Q9" + RUN}), "Top_Save", {"Amnt": "96"})
    assert message(page) == "Post Dated Cheque Updated Successfully"
    assert sql("SELECT DATE_FORMAT(PDC_DATE, '%%Y-%%m-%%d'), PDC_AMT FROM AP_POSTDTCHQ WHERE PDC_CHQ_CODE = 'Q9%s'" % RUN) == [[day, "96.0000"]]
    page = delete(browser, browser.get(CHEQUES), {"PstDtdChq_code": "Q9" + RUN})
    assert message(page) == "Posted Dated Cheque Deleted Successfully"
    assert sql("SELECT COUNT(*) FROM AP_POSTDTCHQ WHERE PDC_CHQ_CODE = 'Q9%s'" % RUN) == [["0"]]


# 114. List of post-dated cheques

LIST = "AP/ListOfPostDatedCheques.aspx?MnuCode=020505"


def test_list_of_post_dated_cheques(bills, cheques):
    browser, codes, numbers, banks = bills
    page = browser.get(LIST)
    assert page.status == 200, text(page)[:500]
    page = press(browser, page, "btnPdf", {"BankCheckListFrm$TextBox1": banks[0]})
    assert "You have specified an invalid Account code" in text(page)
    page = pick(browser, pick(browser, page, "BankCheckListFrm", banks[0], "BNK_CODE"), "BankCheckListTo", banks[1], "BNK_CODE")
    assert 'value="Process Bank 2"' in page.text
    report = print_report(browser, page, "btnPdf", {"RDDateFrom$dateInput": cheques, "RDDateTo$dateInput": cheques})
    assert report_rows(report, "AP_PAYMENTDTL", "BNK_CODE", "BNK_NAME", "PAY_NO", "PAY_CHQNO", "PAY_SUPPCODE", "SUPP_TITLE", "PAY_CHEQUEAMT") == [
        [banks[0], "Process Bank 1", "Q0" + RUN, "770" + RUN, codes[0], "Process Supplier 1", "350.0000"],
        [banks[1], "Process Bank 2", "Q1" + RUN, "771" + RUN, codes[1], "Process Supplier 2", "125.0000"]]
    assert "From Bank: %s To: %s" % (banks[0], banks[1]) in report.text
    # Only the cheques of the bank range are listed.
    report = print_report(browser, page, "btnPdf", {"BankCheckListTo$TextBox1": banks[0], "RDDateFrom$dateInput": cheques, "RDDateTo$dateInput": cheques})
    assert [r[0] for r in report_rows(report, "AP_PAYMENTDTL", "PAY_NO")] == ["Q0" + RUN]


# 110. Knock-off

PROCESS = "AP_PROCESS/knockoff.aspx?MnuCode=020301"
BALANCES = "AP/SupplierBalanceKnockoffReport.aspx?MnuCode=020504"


def alerts(page):
    return re.findall(r"alert\('([^']*)'\)", page.text)


def select(browser, page, grid, row="0"):
    """A click on the grid's row (its first unless told), as its script does it: the row kept in
    the grid's selection field, then the page posted back only where the row's click does so."""
    name = page.name_of(grid)
    page.fields = [(n, k, row if n == name else v, c) for n, k, v, c in page.fields]
    if "__doPostBack('%s','RowClick:%s')" % (name, row) not in html.unescape(page.text):
        return page
    return post(browser, page, target=name, argument="RowClick:" + row)


def knock_off(browser, supplier, amount):
    """The supplier's open documents listed (its row click keeps its code), its payment and its
    bill selected, the bill's amount to knock off typed in, then processed."""
    page = click(browser, browser.get(PROCESS), "Top_Process", {"CodeValue": supplier, "cst_type": "2"})
    page = select(browser, select(browser, page, "RadGrid2"), "RadGrid3")
    box = page.name_of("RadGrid3$ctl00$r0$knockoff_amt")
    page = post(browser, page, {box: amount}, target=box)
    return press(browser, page, "Top_Process")


def open_amounts(bill, payment):
    return sql("SELECT IFNULL(BM_AMT_SETOFF, 0) FROM AP_BILLMST WHERE BM_NO = '%s'" % bill)[0] + \
        sql("SELECT IFNULL(PAY_AMT_SETOFF, 0) FROM AP_PAYMENTMST WHERE PAY_NO = '%s'" % payment)[0]


def test_knock_off_and_reverse(bills, payments):
    browser, codes, numbers, banks = bills
    # The suppliers made on the supplier screen are listed; a click on one keeps its code.
    page = browser.get(PROCESS)
    assert all(re.search(r"<td>%s</td><td>Process Supplier %d</td>" % (code, n + 1), page.text) for n, code in enumerate(codes))
    page = click(browser, page, "Top_Process", {"CodeValue": codes[0], "cst_type": "2"})
    text_of = text(page)
    # The payment (300 with the tax withheld) and the bill (1000) are open.
    assert "PK0%s" % RUN in text_of and numbers[0] in text_of and "1000.0000" in text_of
    page = select(browser, select(browser, page, "RadGrid2"), "RadGrid3")
    page = press(browser, page, "Top_Process")
    assert alerts(page) == ["Sum of Debit and Credit Should be equal"]
    box = page.name_of("RadGrid3$ctl00$r0$knockoff_amt")
    page = press(browser, post(browser, page, {box: "300"}, target=box), "Top_Process")
    assert alerts(page) == ["KnockOff sucesfully perform on " + codes[0]], text(page)[:600]
    assert open_amounts(numbers[0], "PK0" + RUN) == ["300.0000", "300.0000"]
    assert sql("SELECT TK_ACC_CODE, TK_DOC_TYPE_SRC, TK_DOC_NO_SRC, TK_DOC_TYPE_TGT, TK_DOC_NO_TGT, TK_AMOUNT, TK_PST_TAG FROM PKG_DOC_KNOCKOFF "
               "WHERE TK_ACC_CODE = '%s'" % codes[0]) == [[codes[0], "Payment", "PK0" + RUN, "Bill", numbers[0], "300.0000", "0"]]
    # The bill's balance falls by what is knocked off.
    report = print_report(browser, browser.get(BALANCES), "btnPdf", {"FromCode$TextBox1": codes[0], "ToCode$TextBox1": codes[0], "AsOnDate$dateInput": "2030-01-01"})
    assert report_rows(report, "SupplierKnockOff", "SUPBM_NO", "KNOCKOFF_AMOUNT", "BALANCE") == [[numbers[0], "300.0000", "700.0000"]]
    # Reversed, the knock-off is gone and the amounts open again.
    page = click(browser, page, "Top_Reverse")
    page = press(browser, select(browser, page, "RadGrid4"), "Top_Reverse")
    assert alerts(page) == ["Record(s) delete sucessfully"]
    assert open_amounts(numbers[0], "PK0" + RUN) == ["0.0000", "0.0000"]
    assert sql("SELECT COUNT(*) FROM PKG_DOC_KNOCKOFF WHERE TK_ACC_CODE = '%s'" % codes[0]) == [["0"]]


def test_supplier_balances_of_a_range_after_discrete(bills):
    browser, codes, numbers, banks = bills
    # Discrete picked, then Range again: the codes of the range can be picked.
    page = browser.get(BALANCES)
    for mode in ("1", "0"):
        page = post(browser, page, {page.name_of("Supplier"): mode}, target=page.name_of("Supplier") + "$" + mode)
    assert not {page.name_of("FromCode$TextBox1"), page.name_of("ToCode$TextBox1")} & page.disabled()
    report = print_report(browser, page, "btnPdf", {"FromCode$TextBox1": codes[1], "ToCode$TextBox1": codes[1], "AsOnDate$dateInput": "2030-01-01"})
    assert [r[0] for r in report_rows(report, "SupplierKnockOff", "SUPBM_NO")] == [numbers[1]]


def test_posted_knock_off_stays(bills, payments):
    browser, codes, numbers, banks = bills
    page = knock_off(browser, codes[1], "150")
    assert alerts(page) == ["KnockOff sucesfully perform on " + codes[1]]
    page = press(browser, select(browser, click(browser, page, "Top_Reverse"), "RadGrid4"), "Top_Post")
    assert alerts(page) == ["Record is posted sucessfully "]
    assert sql("SELECT TK_AMOUNT, TK_PST_TAG FROM PKG_DOC_KNOCKOFF WHERE TK_ACC_CODE = '%s'" % codes[1]) == [["150.0000", "1"]]
    # Undo starts Reverse again from the list of knock-offs.
    page = press(browser, browser.get(PROCESS), "Top_Undo")
    page = press(browser, select(browser, click(browser, page, "Top_Reverse", {"CodeValue": codes[1]}), "RadGrid4"), "Top_Reverse")
    assert alerts(page) == ["Record(s) already posted can not delete"]
    assert open_amounts(numbers[1], "PK1" + RUN) == ["150.0000", "150.0000"]


@pytest.fixture
def debit_note(bills, payments, note_setup):
    """A debit voucher of 200 of the first supplier, entered on its screen; its number. It and its
    GL voucher go again at the end, with the supplier's knock-offs and what they knocked off its
    bill and payment."""
    browser, codes, numbers, banks = bills
    page = press(browser, new_note(browser, "AP/DVoucher_Supplier.aspx?MnuCode=020204", codes[0], "200", "0610", "200"), "Top_Save")
    assert message(page) == "Voucher Save successfully", text(page)[:800]
    note, voucher = sql("SELECT DNM_NO, DNM_VCHR_NO FROM AP_DRCRNOTE_MST WHERE DNM_CUST_CODE = '%s' AND DNM_TYPE = '1'" % codes[0])[0]
    yield note
    sql("DELETE FROM PKG_DOC_KNOCKOFF WHERE TK_ACC_CODE = '%s'" % codes[0])
    sql("UPDATE AP_BILLMST SET BM_AMT_SETOFF = 0 WHERE BM_NO = '%s'; UPDATE AP_PAYMENTMST SET PAY_AMT_SETOFF = 0 WHERE PAY_NO = 'PK0%s'" % (numbers[0], RUN))
    sql("DELETE FROM GL_VCHRDETAIL WHERE VD_VCHR_TYPE = 'SN' AND VD_VCHR_NO = '%s'; DELETE FROM GL_VCHRMASTER WHERE VM_VCHR_TYPE = 'SN' AND VM_NO = '%s'"
        % (voucher, voucher))
    sql("DELETE FROM AP_DRCRNOTE_DTL WHERE DND_NO = '%s'; DELETE FROM AP_DRCRNOTE_MST WHERE DNM_NO = '%s'" % (note, note))


def test_bill_knocked_off_in_parts(bills, payments, debit_note):
    browser, codes, numbers, banks = bills
    # The payment (300) knocked off the bill in two runs (100, then 200), then the debit voucher
    # (200) in a third.
    for document, amount in (("PK0" + RUN, "100"), ("PK0" + RUN, "200"), (debit_note, "200")):
        page = click(browser, browser.get(PROCESS), "Top_Process", {"CodeValue": codes[0], "cst_type": "2"})
        row = row_index(page, document)
        page = select(browser, select(browser, page, "RadGrid2", row), "RadGrid3")
        for box in (page.name_of("RadGrid2$ctl00$r%s$knockoff_amt" % row), page.name_of("RadGrid3$ctl00$r0$knockoff_amt")):
            page = post(browser, page, {box: amount}, target=box)
        page = press(browser, page, "Top_Process")
        assert alerts(page) == ["KnockOff sucesfully perform on " + codes[0]], text(page)[:600]
    # Each match keeps its own amount.
    assert sql("SELECT TK_DOC_NO_SRC, TK_DOC_NO_TGT, TK_AMOUNT FROM PKG_DOC_KNOCKOFF WHERE TK_ACC_CODE = '%s' ORDER BY TK_DOC_NO_SRC, TK_AMOUNT" % codes[0]) == [
        [debit_note, numbers[0], "200.0000"], ["PK0" + RUN, numbers[0], "100.0000"], ["PK0" + RUN, numbers[0], "200.0000"]]
    assert open_amounts(numbers[0], "PK0" + RUN) == ["500.0000", "300.0000"]
    # The debit voucher's match reversed (Undo first, to start Reverse from the list of
    # knock-offs), the bill keeps what the payment knocked off it.
    page = click(browser, press(browser, browser.get(PROCESS), "Top_Undo"), "Top_Reverse", {"CodeValue": codes[0]})
    page = press(browser, select(browser, page, "RadGrid4", row_index(page, debit_note)), "Top_Reverse")
    assert alerts(page) == ["Record(s) delete sucessfully"]
    assert open_amounts(numbers[0], "PK0" + RUN) == ["300.0000", "300.0000"]
    assert sql("SELECT DNM_SETOFF_AMT FROM AP_DRCRNOTE_MST WHERE DNM_NO = '%s'" % debit_note) == [["0.0000"]]
    assert sql("SELECT TK_DOC_NO_SRC, TK_AMOUNT FROM PKG_DOC_KNOCKOFF WHERE TK_ACC_CODE = '%s' ORDER BY TK_AMOUNT" % codes[0]) == [
        ["PK0" + RUN, "100.0000"], ["PK0" + RUN, "200.0000"]]
    # The payment's first match (100) reversed, its second (200) stays, on the bill and payment.
    page = click(browser, press(browser, browser.get(PROCESS), "Top_Undo"), "Top_Reverse", {"CodeValue": codes[0]})
    page = press(browser, select(browser, page, "RadGrid4", row_index(page, "100.0000")), "Top_Reverse")
    assert alerts(page) == ["Record(s) delete sucessfully"]
    assert open_amounts(numbers[0], "PK0" + RUN) == ["200.0000", "200.0000"]
    assert sql("SELECT TK_DOC_NO_SRC, TK_AMOUNT FROM PKG_DOC_KNOCKOFF WHERE TK_ACC_CODE = '%s'" % codes[0]) == [["PK0" + RUN, "200.0000"]]
    # With a second bill, the payment and the debit voucher knock off both bills in one run: each
    # pair after the first is matched too.
    page = press(browser, press(browser, browser.get(OPENING), "Top_Edit"), "InsertRowBtn")
    page = press(browser, fill_bill(browser, page, codes[0], "45K-" + RUN, "500", "0", "0", "Process"), "Top_Save")
    assert "Record Saved" in page.text
    second = sql("SELECT BM_NO FROM AP_BILLMST WHERE BM_SUPP_CODE = '%s' AND BM_NO <> '%s'" % (codes[0], numbers[0]))[0][0]
    page = click(browser, browser.get(PROCESS), "Top_Process", {"CodeValue": codes[0], "cst_type": "2"})
    for grid, documents in (("RadGrid2", ("PK0" + RUN, debit_note)), ("RadGrid3", (numbers[0], second))):
        rows = [row_index(page, document) for document in documents]
        # the first row clicked, the second added to it with Ctrl held
        page = select(browser, page, grid, rows[0])
        page = post(browser, page, {page.name_of(grid): ",".join(rows)}, target=page.name_of(grid), argument="RowClick:" + rows[1])
        for row in rows:
            box = page.name_of("%s$ctl00$r%s$knockoff_amt" % (grid, row))
            page = post(browser, page, {box: "100"}, target=box)
    page = press(browser, page, "Top_Process")
    assert alerts(page) == ["KnockOff sucesfully perform on " + codes[0]], text(page)[:600]
    assert sql("SELECT TK_AMOUNT FROM PKG_DOC_KNOCKOFF WHERE TK_ACC_CODE = '%s' ORDER BY TK_AMOUNT" % codes[0]) == [
        ["100.0000"], ["100.0000"], ["200.0000"]]


def test_payment_and_debit_voucher_knock_off_one_bill(bills, payments, debit_note):
    browser, codes, numbers, banks = bills
    page = click(browser, browser.get(PROCESS), "Top_Process", {"CodeValue": codes[0], "cst_type": "2"})
    rows = [row_index(page, document) for document in ("PK0" + RUN, debit_note)]
    page = select(browser, page, "RadGrid2", rows[0])
    page = post(browser, page, {page.name_of("RadGrid2"): ",".join(rows)}, target=page.name_of("RadGrid2"), argument="RowClick:" + rows[1])
    for row in rows:
        box = page.name_of("RadGrid2$ctl00$r%s$knockoff_amt" % row)
        page = post(browser, page, {box: "100"}, target=box)
    bill = row_index(page, numbers[0])
    box = page.name_of("RadGrid3$ctl00$r%s$knockoff_amt" % bill)
    page = post(browser, select(browser, page, "RadGrid3", bill), {box: "200"}, target=box)
    page = press(browser, page, "Top_Process")
    assert alerts(page) == ["KnockOff sucesfully perform on " + codes[0]], text(page)[:600]
    # Each debit keeps its own match with the bill.
    assert sql("SELECT TK_DOC_NO_SRC, TK_DOC_NO_TGT, TK_AMOUNT FROM PKG_DOC_KNOCKOFF WHERE TK_ACC_CODE = '%s' ORDER BY TK_DOC_NO_SRC" % codes[0]) == [
        [debit_note, numbers[0], "100.0000"], ["PK0" + RUN, numbers[0], "100.0000"]]
    assert open_amounts(numbers[0], "PK0" + RUN) == ["200.0000", "100.0000"]


# 115. Bank letters in bulk

LETTERS = "AP/AP_BankLetterReportBulk.aspx?MnuCode=020506"


def pay(browser, bank, supplier, amount, number):
    """A payment of the supplier from the bank on voucher type SP, 10% supplies tax withheld,
    saved on the first day of the period."""
    page = press(browser, browser.get(PAYMENT), "Top_New")
    page = pick(browser, page, "COAB_CODEBANK", bank, "BNK_CODE")
    page = pick(browser, page, "COA_AccCheckList1", supplier)
    page = post(browser, page, {page.name_of("ddlVoucher"): "SP"}, target=page.name_of("ddlVoucher"))
    page = press(browser, page, "TopAddNewCash")
    line = page.name_of("gv_Cash$ctl00$r0$txtchqamt")
    page = post(browser, page, {line: amount}, target=line)
    page = post(browser, page, {page.name_of("gv_Cash$ctl00$r0$ddl_WHTType"): "Supplies tax"}, target=page.name_of("gv_Cash$ctl00$r0$ddl_WHTType"))
    page = press(browser, page, "Top_Save", {"txtbm_no": number, "txtVchrNarr": "Paid " + supplier, "gv_Cash$ctl00$r0$txttxamt": amount,
                                             "dtDate$dateInput": period_day()})
    assert alert(page, "lblAlert1") == "New number %s created." % number, text(page)[:600]


@pytest.fixture(scope="module")
def payments(bills, payment_setup):
    """A payment of each supplier from the payables bank: 300 to the first, 150 to the second,
    less the tax withheld."""
    browser, codes, numbers, banks = bills
    for n, amount in ((0, "300"), (1, "150")):
        pay(browser, payment_setup, codes[n], amount, "PK%d%s" % (n, RUN))
    return payment_setup


def test_bank_letters(bills, payments):
    browser, codes, numbers, banks = bills
    page = browser.get(LETTERS)
    assert page.status == 200, text(page)[:500]
    page = pick(browser, pick(browser, page, "SupplierListFrom", codes[0]), "SupplierListTo", codes[1])
    page = pick(browser, pick(browser, page, "BankCheckListFrom", payments, "BNK_CODE"), "BankCheckListTo", payments, "BNK_CODE")
    assert 'value="Payables Bank"' in page.text
    report = print_report(browser, page, "btnPdf")
    assert report_rows(report, "BankLetterReportBulk", "PAY_NO", "PAY_BNKCODE", "BNK_NAME", "PAY_SUPPCODE", "SUPP_TITLE", "PAY_CHEQUEAMT") == [
        ["PK0" + RUN, payments, "Payables Bank", codes[0], "Process Supplier 1", "270.0000"],
        ["PK1" + RUN, payments, "Payables Bank", codes[1], "Process Supplier 2", "135.0000"]]
    # The dates chosen are kept: none of the payments falls in another year.
    page = press(browser, page, "btnPdf", {"fromDate$dateInput": "2001-01-01", "toDate$dateInput": "2001-12-31"})
    assert "No record Found for the given criteria" in text(page) and "showAlert('" not in page.text
    # With no supplier picked, the payments of the bank print, of every supplier.
    page = pick(browser, pick(browser, browser.get(LETTERS), "BankCheckListFrom", payments, "BNK_CODE"), "BankCheckListTo", payments, "BNK_CODE")
    report = print_report(browser, page, "btnPdf")
    assert {"PK0" + RUN, "PK1" + RUN} <= {r[0] for r in report_rows(report, "BankLetterReportBulk", "PAY_NO")}


# 89. Tax payment receipt challans of the supplier payments

def test_tax_challans_of_supplier_payments(bills, payments):
    browser, codes, numbers, banks = bills
    # The challans' layout is set on the preferences screen: its third root, first property.
    tree = "ctl00$ContentPlaceHolder1$RadTreeView2"
    page = browser.get("GL/IPreference.aspx?MnuCode=010203")
    page = post(browser, post(browser, page, target=tree, argument="Expand|2"), target=tree, argument="Click|2:0")
    assert "Print the challan of the tax lines picked" in page.text
    page = press(browser, press(browser, page, "Top_Edit"), "Top_Save", {"chk": "on"})
    assert sql("SELECT PD_USERVALUE FROM GL_PREFDETAIL WHERE PD_APPCODE = '06' AND PD_PRGCODE = 'TPRC' AND PD_PROPERTYCODE = '0000000100'") == [["1"]]
    # The tax withheld from each supplier's payment is listed for its challan (the screen asks
    # for a payment section).
    sql("INSERT IGNORE INTO GL_PAYSECTION (PSC_CO_CODE, PSC_SITE_CODE, PSC_CODE, PSC_NAME, PSC_ACTIVE) VALUES ('0001', '0001', '153', 'Services', '1')")
    page = browser.get(CHALLANS)
    assert [r[2:] for r in listed(page, ("Process Supplier 1", "Process Supplier 2"))] == [
        ["Process Supplier 1", "Supplies tax", "30.00", "&nbsp;"], ["Process Supplier 2", "Supplies tax", "15.00", "&nbsp;"]]
