"""Receivables reports and processes: the customer ledger, age analysis, lists of receipts,
receipts summary, post-dated cheques and knock-off, on invoices entered through the invoice
screen."""
import re

import pytest

from test_payables import pick, report_rows
from test_receivables import DEBTORS, RUN, admin, click, new_bank, new_invoice, post, print_report, sales, sql

# Two customers of these reports' own, so that the vouchers of the other receivables tests stay
# off their figures.
CUSTOMERS = ["93" + RUN[-4:] + "001", "93" + RUN[-4:] + "002"]

# The receipts the reports list: AR.CashReceipt writes these rows; here they are the input the
# reports start from.
RECEIPTS = [("RC" + RUN + "1", CUSTOMERS[0], "2026-07-25", "400"), ("RC" + RUN + "2", CUSTOMERS[1], "2026-07-28", "250"),
            ("RC" + RUN + "3", CUSTOMERS[0], "2026-07-28", "100")]
CC = "78" + RUN[-3:]


def message(page):
    return " ".join(re.findall(r'id="[^"]*lblMessage"[^>]*>([^<]*)<', page.text))


@pytest.fixture(scope="module")
def invoices(admin, sales):
    """An invoice of each customer through the invoice screen (1120 and 1100 on 20 July, in a
    cost centre), and three receipts of theirs."""
    sql("INSERT IGNORE INTO GL_COSTCNTR (CC_CO_CODE, CC_SITE_CODE, CC_COSTCNTR_CODE, CC_COSTCNTR_CODE_MASK, CC_DESC, CC_LVL, CC_TYPE, CC_ACTIVE_TAG) "
        "VALUES ('0001', '0001', '%s', '%s', 'Sales Office %s', 1, '2', '1')" % (CC, CC, RUN))
    for code, title in zip(CUSTOMERS, ("Gamma Traders", "Delta Stores")):
        sql("INSERT IGNORE INTO AP_CUSTSUPPLIER (CST_CO_CODE, CST_TYPE, CST_CODE, CST_CODE_MASK, CST_TITLE, CST_LEVEL, CST_GRPDTL, CST_LNKCODE, CST_TAXREGISTRATION, "
            "CST_STSP_RATE, CST_STAX_STSP) VALUES ('0001', '1', '%s', '%s', '%s', 4, 'D', '%s', 'R-%s', 0, 0)" % (code, code, title, DEBTORS, code))
    numbers = []
    for customer, qty, rate, discount, tax, narration in ((CUSTOMERS[0], 10, 100, 50, 170, "Ten widgets"), (CUSTOMERS[1], 4, 250, 0, 100, "Four widgets")):
        page, values = new_invoice(admin, customer, qty, rate, discount, tax, narration)
        values[page.name_of("txt_CostOfCenterCheckList$TextBox1")] = CC
        page = post(admin, page, values, button=page.name_of("Top_Save"))
        assert "Operation Performed Successfully" in page.text, message(page)
        numbers.append(sql("SELECT MAX(IM_NO) FROM ACR_INVMST WHERE IM_CUST_CODE = '%s'" % customer)[0][0])
    year = sql("SELECT IM_YEAR FROM ACR_INVMST WHERE IM_NO = '%s'" % numbers[0])[0][0]
    sql("DELETE FROM AR_RECEIPTMST WHERE RM_CUST_CODE IN ('%s', '%s')" % tuple(CUSTOMERS))
    for number, customer, day, amount in RECEIPTS:
        sql("INSERT INTO AR_RECEIPTMST (RM_CO_CODE, RM_SITE_CODE, RM_YEAR, RM_PERIOD, RM_NO, RM_DT, RM_CUST_CODE, RM_CURR_CODE, RM_VCHR_TYPE, RM_NARR, RM_TOTAL_AMT, "
            "RM_CREATEDBY) VALUES ('0001', '0001', '%s', 7, '%s', '%s', '%s', '0001', 'CR', 'Receipt %s', %s, 'admin')" % (year, number, day, customer, number, amount))
    return numbers


# 124. Customer ledger

LEDGER = "AR/CustomerLedger.aspx?MnuCode=030401"


def test_customer_ledger(admin, invoices):
    page = admin.get(LEDGER)
    page = post(admin, page, {page.name_of("RbCustomer"): "1"}, target=page.name_of("RbCustomer") + "$1")
    values = {"FromCode$TextBox1": CUSTOMERS[0], "ToCode$TextBox1": CUSTOMERS[1], "FromDate$dateInput": "2026-07-21", "ToDate$dateInput": "2026-07-31"}
    report = print_report(admin, page, "btnPdf", values)
    # The invoices before the from date make each customer's opening balance; each receipt
    # lowers it.
    assert report_rows(report, "RptCusomerLedger", "IM_CUST_CODE", "DOC_TYPE", "DOC_NO", "DEBIT", "CREDIT", "OPENING", "BALANCE") == [
        [CUSTOMERS[0], "Receipt", RECEIPTS[0][0], "0.0000", "400.0000", "1120.0000", "720.0000"],
        [CUSTOMERS[0], "Receipt", RECEIPTS[2][0], "0.0000", "100.0000", "720.0000", "620.0000"],
        [CUSTOMERS[1], "Receipt", RECEIPTS[1][0], "0.0000", "250.0000", "1100.0000", "850.0000"]]
    page = click(admin, page, "btnPdf", dict(values, **{"FromCode$TextBox1": CUSTOMERS[1], "ToCode$TextBox1": CUSTOMERS[0]}))
    assert "You have inserted wrong range of Customer" in page.text and "showAlert('" not in page.text


# 125. Customer age analysis

AGES = "AR/CustomerAgeAnalysis.aspx?MnuCode=030403"


def test_customer_age_analysis(admin, invoices):
    page = admin.get(AGES)
    page = click(admin, page, "btnPdf", {"SupplierCheckListFrom$TextBox1": CUSTOMERS[0], "SupplierCheckListTo$TextBox1": CUSTOMERS[1]})
    assert "Supplier field can not be empty" in page.text and "showAlert('" not in page.text
    page = pick(admin, pick(admin, page, "SupplierCheckListFrom", CUSTOMERS[0]), "SupplierCheckListTo", CUSTOMERS[1])
    office = "Sales Office " + RUN
    page = pick(admin, pick(admin, page, "CostOfCenterCheckListFrom", office, "CC_DESC"), "CostOfCenterCheckListTo", office, "CC_DESC")
    # On 27 July the first customer's receipt of the 25th is off its invoice; the receipts of
    # the 28th are not yet.
    report = print_report(admin, page, "btnPdf", {"Date$dateInput": "2026-07-27"})
    assert report_rows(report, "CustomerAgeAnalysis", "CST_CODE", "DOC_NO", "DAYS", "AMOUNT", "BALANCE") == [
        [CUSTOMERS[0], invoices[0], "7", "1120.0000", "720.0000"], [CUSTOMERS[1], invoices[1], "7", "1100.0000", "1100.0000"]]
    # Customers chosen from the grid with none ticked: every customer's documents of the cost
    # centre.
    page = post(admin, page, {page.name_of("SupRadioButtonList"): "1"}, target=page.name_of("SupRadioButtonList") + "$1")
    report = print_report(admin, page, "btnPdf", {"Date$dateInput": "2026-07-27"})
    assert [r for r in report_rows(report, "CustomerAgeAnalysis", "CST_CODE", "DOC_NO", "BALANCE") if r[0] in CUSTOMERS] == [
        [CUSTOMERS[0], invoices[0], "720.0000"], [CUSTOMERS[1], invoices[1], "1100.0000"]]


# 126. List of receipts

RECEIPT_LIST = "AR/ListOfReceipts.aspx?MnuCode=030404"


def customer_range(browser, url):
    """The screen with its customer range switched on, as a user clicks it."""
    page = browser.get(url)
    return post(browser, page, {page.name_of("rdoReport"): "1"}, target=page.name_of("rdoReport") + "$1")


def test_list_of_receipts_by_customer_and_date(admin, invoices):
    page = customer_range(admin, RECEIPT_LIST)
    page = click(admin, page, "btnPdf", {"fromDate$dateInput": "2026-07-21", "toDate$dateInput": "2026-07-31"})
    assert "You have selected an invalid Customer code" in page.text and "showAlert('" not in page.text
    values = {"frmSupplierChkList$TextBox1": CUSTOMERS[0], "toSupplierChkList$TextBox1": CUSTOMERS[1], "fromDate$dateInput": "2026-07-21", "toDate$dateInput": "2026-07-31"}
    page = click(admin, page, "btnPdf", dict(values, **{"toDate$dateInput": ""}))
    assert "Please Enter Date" in page.text and "showAlert('" not in page.text
    report = print_report(admin, page, "btnPdf", values)
    assert report_rows(report, "AR_RECEIPTS", "RM_CUST_CODE", "RM_NO", "RM_TOTAL_AMT") == [
        [CUSTOMERS[0], RECEIPTS[0][0], "400.0000"], [CUSTOMERS[0], RECEIPTS[2][0], "100.0000"], [CUSTOMERS[1], RECEIPTS[1][0], "250.0000"]]
    report = print_report(admin, page, "btnPdf", dict(values, **{"RbSelect": "1"}))
    assert "List Of Receipts(Date-wise)" in report.text
    assert report_rows(report, "AR_RECEIPTS", "RM_NO", "RM_DT") == [
        [RECEIPTS[0][0], "25/07/2026"], [RECEIPTS[1][0], "28/07/2026"], [RECEIPTS[2][0], "28/07/2026"]]


# 127. Receipts summary

RECEIPT_SUMMARY = "AR/ReceiptsSummary.aspx?MnuCode=030406"


def test_receipts_summary(admin, invoices):
    page = customer_range(admin, RECEIPT_SUMMARY)
    values = {"frmSupplierChkList$TextBox1": CUSTOMERS[0], "toSupplierChkList$TextBox1": CUSTOMERS[1], "fromDate$dateInput": "", "toDate$dateInput": ""}
    page = click(admin, page, "btnPdf", values)
    assert "Please Enter Date" in page.text and "showAlert('" not in page.text
    report = print_report(admin, page, "btnPdf", dict(values, **{"fromDate$dateInput": "2026-07-21", "toDate$dateInput": "2026-07-27"}))
    assert report_rows(report, "AR_RECEIPTS_SUM", "RM_CUST_CODE", "RECEIPTS", "RM_TOTAL_AMT") == [[CUSTOMERS[0], "1", "400.0000"]]
    report = print_report(admin, page, "btnPdf", dict(values, **{"fromDate$dateInput": "2026-07-21", "toDate$dateInput": "2026-07-31"}))
    assert report_rows(report, "AR_RECEIPTS_SUM", "RM_CUST_CODE", "RECEIPTS", "RM_TOTAL_AMT") == [
        [CUSTOMERS[0], "2", "500.0000"], [CUSTOMERS[1], "1", "250.0000"]]


# 122. Customer post-dated cheques

CHEQUES = "AR/PstDtdChq_AR.aspx?MnuCode=030206"
BANK = "8" + RUN


def new_cheque(browser, code, number, amount, day="2026-08-15"):
    """New, the bank and the first customer picked from their lists, the rest typed, then Save."""
    page = click(browser, browser.get(CHEQUES), "Top_New")
    page = pick(browser, page, "BankCheckList", BANK, "BNK_CODE")
    page = pick(browser, page, "SupplierCheckList", CUSTOMERS[0])
    return click(browser, page, "Top_Save", {"txt_Code": code, "bnk_chqno": number, "Date$dateInput": day, "Amnt": amount})


def test_customer_post_dated_cheques(admin, invoices):
    new_bank(BANK, "Customer Bank", "0200")
    page = new_cheque(admin, "", "55" + RUN, "300")
    assert "Added Successfully" not in page.text
    assert sql("SELECT COUNT(*) FROM AR_POSTDTCHQ WHERE APC_CHQ_NO = '55%s'" % RUN) == [["0"]]
    page = new_cheque(admin, "C" + RUN, "55" + RUN, "300")
    assert "Post Dated Cheque Added Successfully" in page.text, message(page)
    assert sql("SELECT APC_BANK, APC_CHQ_NO, DATE_FORMAT(APC_DATE, '%%Y-%%m-%%d'), APC_CST_CODE, APC_AMT FROM AR_POSTDTCHQ WHERE APC_CHQ_CODE = 'C%s'" % RUN) == \
        [[BANK, "55" + RUN, "2026-08-15", CUSTOMERS[0], "300.0000"]]
    assert ">Customer Bank<" in admin.get(CHEQUES).text
    # The print is the payables list of post-dated cheques the page loads.
    report = print_report(admin, admin.get(CHEQUES))
    assert "RptPstDtdChq" in report.text and 'data-table="PstDtdChq"' in report.text
    # Each of two cheques opened for editing from the list shows its own date; a new amount
    # saved keeps that date on that cheque.
    page = new_cheque(admin, "44" + RUN, "44" + RUN, "200", "2026-08-20")
    assert "Post Dated Cheque Added Successfully" in page.text, message(page)
    for code, amount in (("C" + RUN, "350"), ("44" + RUN, "250")):
        page = click(admin, click(admin, admin.get(CHEQUES), "Top_Edit", {"PstDtdChq_code": code}), "Top_Save", {"Amnt": amount})
        assert "Post Dated Cheque Updated Successfully" in page.text, message(page)
    assert sql("SELECT APC_CHQ_CODE, DATE_FORMAT(APC_DATE, '%%Y-%%m-%%d'), APC_AMT FROM AR_POSTDTCHQ WHERE APC_CHQ_CODE IN ('C%s', '44%s') ORDER BY 1" % (RUN, RUN)) == \
        [["44" + RUN, "2026-08-20", "250.0000"], ["C" + RUN, "2026-08-15", "350.0000"]]
    for code in ("C" + RUN, "44" + RUN):
        page = click(admin, admin.get(CHEQUES), "Top_Delete", {"PstDtdChq_code": code})
        page = click(admin, page, "Top_Delete_Yes", {"PstDtdChq_code": code})
        assert "Posted Dated Cheque Deleted Successfully" in page.text
    assert sql("SELECT COUNT(*) FROM AR_POSTDTCHQ WHERE APC_CHQ_CODE IN ('C%s', '44%s')" % (RUN, RUN)) == [["0"]]
