"""Receivables processes: the knock-off of a customer's receipts and credit vouchers against its
invoices, driven from its screen on invoices, receipts and credit vouchers entered through their
own screens."""
import pytest

from test_apsetup import row_index, text
from test_payables_process import alerts, select
from test_receivables import (CREDIT_VOUCHERS, DEBTORS, DISCOUNT, RUN, admin, click, customer_vouchers, new_customer, new_customer_voucher, new_invoice,
                              new_receipt, post, receipts, sales, sql)

# Two customers of the knock-off's own, so that the documents of the other receivables tests stay
# off its lists.
CUSTOMERS = ["92" + RUN[-4:] + "001", "92" + RUN[-4:] + "002"]


# 123. Knock-off

PROCESS = "ARPROCESS/KnockOffAR.aspx?MnuCode=030301"


@pytest.fixture(scope="module")
def documents(admin, receipts):
    """An invoice of 1000 of each customer entered on the invoice screen; a receipt of 300 (10%
    tax deducted) from the first, entered on the receipt screen, and a credit voucher of 300 to
    the second, entered on the credit voucher screen; their numbers. The customers, their
    documents, the vouchers these made and their knock-offs go again at the end."""
    new_customer(admin, CUSTOMERS[0][:6], "Epsilon and Zeta", DEBTORS, group=True)
    for code, title in zip(CUSTOMERS, ("Epsilon Traders", "Zeta Stores")):
        new_customer(admin, code, title, DEBTORS)
    invoices = []
    for customer in CUSTOMERS:
        page, values = new_invoice(admin, customer, 10, 100, 0, 0, "Sold to " + customer)
        page = post(admin, page, values, button=page.name_of("Top_Save"))
        assert "Operation Performed Successfully" in page.text
        invoices.append(sql("SELECT IM_NO FROM ACR_INVMST WHERE IM_CUST_CODE = '%s'" % customer)[0][0])
    page, values = new_receipt(admin, CUSTOMERS[0], "300", "10")
    post(admin, page, values, button=page.name_of("Top_Save"))
    page, values = new_customer_voucher(admin, CREDIT_VOUCHERS, CUSTOMERS[1], DISCOUNT, "300", "300", "Allowed to " + CUSTOMERS[1])
    assert "Vocuher Save successfully" in post(admin, page, values, button=page.name_of("Top_Save")).text
    credits = [sql("SELECT RM_NO FROM AR_RECEIPTMST WHERE RM_CUST_CODE = '%s'" % CUSTOMERS[0])[0][0],
               sql("SELECT DNM_NO FROM AR_DRCRNOTE_MST WHERE DNM_CUST_CODE = '%s'" % CUSTOMERS[1])[0][0]]
    yield invoices, credits
    customers, numbers = "('%s', '%s')" % tuple(CUSTOMERS), "('%s', '%s', '%s', '%s')" % tuple(invoices + credits)
    tracks = " FROM GL_VCHRTRACK WHERE VT_DS_DOCNO IN (206, 181, 203) AND VT_DOC_NO IN " + numbers
    for kind, number in sql("SELECT VT_VCHR_TYPE, VT_VCHR_NO" + tracks):
        sql("DELETE FROM GL_VCHRDETAIL WHERE VD_VCHR_TYPE = '%s' AND VD_VCHR_NO = '%s'; DELETE FROM GL_VCHRMASTER WHERE VM_VCHR_TYPE = '%s' AND VM_NO = '%s'"
            % (kind, number, kind, number))
    sql("DELETE" + tracks)
    sql("DELETE FROM PKG_DOC_KNOCKOFF WHERE TK_ACC_CODE IN " + customers)
    sql("DELETE FROM ACR_INVDTL WHERE ID_NO IN " + numbers + "; DELETE FROM ACR_INVMST WHERE IM_CUST_CODE IN " + customers)
    sql("DELETE FROM AR_RECEIPTDTL WHERE RD_NO IN " + numbers + "; DELETE FROM AR_RECPOTHERTR WHERE ROT_NO IN " + numbers +
        "; DELETE FROM AR_RECEIPTMST WHERE RM_CUST_CODE IN " + customers)
    sql("DELETE FROM AR_DRCRNOTE_DTL WHERE DND_NO IN " + numbers + "; DELETE FROM AR_DRCRNOTE_MST WHERE DNM_CUST_CODE IN " + customers)
    sql("DELETE FROM AP_CUSTSUPPLIER WHERE CST_TYPE = '1' AND CST_CODE IN " + customers[:-1] + ", '%s')" % CUSTOMERS[0][:6])


def knock_off(browser, customer, amount):
    """The customer's open documents listed (its row click keeps its code), its invoice and its
    receipt or credit voucher selected, the amount to knock off the invoice typed in, then
    processed."""
    page = click(browser, browser.get(PROCESS), "Top_Process", {"CodeValue": customer, "cst_type": "1"})
    page = select(browser, select(browser, page, "RadGrid2"), "RadGrid3")
    box = page.name_of("RadGrid2$ctl00$r0$knockoff_amt")
    page = post(browser, page, {box: amount}, target=box)
    return click(browser, page, "Top_Process")


def open_amounts(invoice, credit):
    """What is open of the invoice, and what is knocked off the receipt or credit voucher."""
    return sql("SELECT SUM(ID_NETAMT) - SUM(IFNULL(ID_SETOFF_AMT, 0)) FROM ACR_INVDTL WHERE ID_NO = '%s'" % invoice)[0] + \
        sql("SELECT IFNULL(RM_SETOFF_AMT, 0) FROM AR_RECEIPTMST WHERE RM_NO = '%s' UNION ALL "
            "SELECT IFNULL(DNM_SETOFF_AMT, 0) FROM AR_DRCRNOTE_MST WHERE DNM_NO = '%s'" % (credit, credit))[0]


def test_knock_off_and_reverse(admin, documents):
    invoices, credits = documents
    page = click(admin, admin.get(PROCESS), "Top_Process", {"CodeValue": CUSTOMERS[0], "cst_type": "1"})
    text_of = text(page)
    # The invoice (1000) is open on the debit side, the receipt (300 with the tax deducted) on the
    # credit side.
    assert invoices[0] in text_of and "1000.0000" in text_of and credits[0] in text_of and "300.0000" in text_of
    page = select(admin, select(admin, page, "RadGrid2"), "RadGrid3")
    page = click(admin, page, "Top_Process")
    assert alerts(page) == ["Sum of Debit and Credit Should be equal"]
    box = page.name_of("RadGrid2$ctl00$r0$knockoff_amt")
    page = click(admin, post(admin, page, {box: "300"}, target=box), "Top_Process")
    assert alerts(page) == ["KnockOff sucesfully perform on " + CUSTOMERS[0]], text(page)[:600]
    # The invoice's open balance falls by what is knocked off; the match keeps the invoice's GL
    # voucher.
    assert open_amounts(invoices[0], credits[0]) == ["700.0000", "300.0000"]
    voucher = sql("SELECT VT_VCHR_NO FROM GL_VCHRTRACK WHERE VT_DS_DOCNO = 206 AND VT_DOC_NO = '%s'" % invoices[0])[0][0]
    assert sql("SELECT TK_DOC_TYPE_SRC, TK_DOC_NO_SRC, TK_VCHRNO_SRC, TK_DOC_TYPE_TGT, TK_DOC_NO_TGT, TK_AMOUNT, TK_PST_TAG FROM PKG_DOC_KNOCKOFF "
               "WHERE TK_ACC_CODE = '%s'" % CUSTOMERS[0]) == [["Invoice", invoices[0], voucher, "Receipt", credits[0], "300.0000", "0"]]
    # Reversed, the knock-off is gone and the amounts open again.
    page = click(admin, page, "Top_Reverse")
    page = click(admin, select(admin, page, "RadGrid4"), "Top_Reverse")
    assert alerts(page) == ["Record(s) delete sucessfully"]
    assert open_amounts(invoices[0], credits[0]) == ["1000.0000", "0.0000"]
    assert sql("SELECT COUNT(*) FROM PKG_DOC_KNOCKOFF WHERE TK_ACC_CODE = '%s'" % CUSTOMERS[0]) == [["0"]]


def test_no_knock_off_in_a_closed_period(admin, documents):
    invoices, credits = documents
    year, period = sql("SELECT USR_CRNT_YEAR, USR_CRNT_PER FROM GI_USERS WHERE USR_ID = 'admin'")[0]
    where = " WHERE CL_CO_CODE = '0001' AND CL_SITE_CODE = '0001' AND CL_YEAR = '%s' AND CL_PER = %s" % (year, period)
    status = sql("SELECT CL_CLOSED FROM GL_CALENDAR" + where)[0][0]
    # The current period closed for the time being, as the period end screen closes it.
    sql("UPDATE GL_CALENDAR SET CL_CLOSED = '1'" + where)
    try:
        page = knock_off(admin, CUSTOMERS[0], "300")
    finally:
        sql("UPDATE GL_CALENDAR SET CL_CLOSED = '%s'" % status + where)
    assert alerts(page) == ["Current period is temporary closed."]
    assert open_amounts(invoices[0], credits[0]) == ["1000.0000", "0.0000"]
    assert sql("SELECT COUNT(*) FROM PKG_DOC_KNOCKOFF WHERE TK_ACC_CODE = '%s'" % CUSTOMERS[0]) == [["0"]]


def test_posted_knock_off_stays(admin, documents):
    invoices, credits = documents
    page = knock_off(admin, CUSTOMERS[1], "300")
    assert alerts(page) == ["KnockOff sucesfully perform on " + CUSTOMERS[1]]
    page = click(admin, select(admin, click(admin, page, "Top_Reverse"), "RadGrid4"), "Top_Post")
    assert alerts(page) == ["Record is posted sucessfully "]
    assert sql("SELECT TK_AMOUNT, TK_PST_TAG FROM PKG_DOC_KNOCKOFF WHERE TK_ACC_CODE = '%s'" % CUSTOMERS[1]) == [["300.0000", "1"]]
    # Undo starts Reverse again from the list of knock-offs.
    page = click(admin, admin.get(PROCESS), "Top_Undo")
    page = click(admin, select(admin, click(admin, page, "Top_Reverse", {"CodeValue": CUSTOMERS[1]}), "RadGrid4"), "Top_Reverse")
    assert alerts(page) == ["Record(s) already posted can not delete"]
    assert open_amounts(invoices[1], credits[1]) == ["700.0000", "300.0000"]


@pytest.fixture
def second_invoice(admin, documents):
    """An invoice of 200 of the first customer entered on the invoice screen; its number. It and
    its voucher go again at the end, with the customer's knock-offs and what they knocked off its
    documents."""
    page, values = new_invoice(admin, CUSTOMERS[0], 2, 100, 0, 0, "Sold again to " + CUSTOMERS[0])
    assert "Operation Performed Successfully" in post(admin, page, values, button=page.name_of("Top_Save")).text
    invoice = sql("SELECT MAX(IM_NO) FROM ACR_INVMST WHERE IM_CUST_CODE = '%s'" % CUSTOMERS[0])[0][0]
    yield invoice
    sql("DELETE FROM PKG_DOC_KNOCKOFF WHERE TK_ACC_CODE = '%s'" % CUSTOMERS[0])
    sql("UPDATE ACR_INVDTL SET ID_SETOFF_AMT = 0 WHERE ID_NO = '%s'; UPDATE AR_RECEIPTMST SET RM_SETOFF_AMT = 0 WHERE RM_NO = '%s'" % (documents[0][0], documents[1][0]))
    tracks = " FROM GL_VCHRTRACK WHERE VT_DS_DOCNO = 206 AND VT_DOC_NO = '%s'" % invoice
    for kind, number in sql("SELECT VT_VCHR_TYPE, VT_VCHR_NO" + tracks):
        sql("DELETE FROM GL_VCHRDETAIL WHERE VD_VCHR_TYPE = '%s' AND VD_VCHR_NO = '%s'; DELETE FROM GL_VCHRMASTER WHERE VM_VCHR_TYPE = '%s' AND VM_NO = '%s'"
            % (kind, number, kind, number))
    sql("DELETE" + tracks)
    sql("DELETE FROM ACR_INVDTL WHERE ID_NO = '%s'; DELETE FROM ACR_INVMST WHERE IM_NO = '%s'" % (invoice, invoice))


def test_receipt_knocked_off_in_two_parts(admin, documents, second_invoice):
    invoices, credits = documents
    # 100 of the receipt knocked off the first invoice, then 150 off the second, typed on its own
    # row, in a second run.
    page = click(admin, admin.get(PROCESS), "Top_Process", {"CodeValue": CUSTOMERS[0], "cst_type": "1"})
    page = select(admin, select(admin, page, "RadGrid2", row_index(page, invoices[0])), "RadGrid3")
    for grid in ("RadGrid2", "RadGrid3"):
        box = page.name_of(grid + "$ctl00$r0$knockoff_amt")
        page = post(admin, page, {box: "100"}, target=box)
    page = click(admin, page, "Top_Process")
    assert alerts(page) == ["KnockOff sucesfully perform on " + CUSTOMERS[0]], text(page)[:600]
    page = click(admin, admin.get(PROCESS), "Top_Process", {"CodeValue": CUSTOMERS[0], "cst_type": "1"})
    row = row_index(page, second_invoice)
    page = select(admin, select(admin, page, "RadGrid2", row), "RadGrid3")
    for box in ("RadGrid2$ctl00$r%s$knockoff_amt" % row, "RadGrid3$ctl00$r0$knockoff_amt"):
        page = post(admin, page, {page.name_of(box): "150"}, target=page.name_of(box))
    page = click(admin, page, "Top_Process")
    assert alerts(page) == ["KnockOff sucesfully perform on " + CUSTOMERS[0]], text(page)[:600]
    # Each match keeps its own amount.
    assert sql("SELECT TK_DOC_NO_SRC, TK_DOC_NO_TGT, TK_AMOUNT FROM PKG_DOC_KNOCKOFF WHERE TK_ACC_CODE = '%s' ORDER BY TK_DOC_NO_SRC" % CUSTOMERS[0]) == [
        [invoices[0], credits[0], "100.0000"], [second_invoice, credits[0], "150.0000"]]
    assert open_amounts(second_invoice, credits[0]) == ["50.0000", "250.0000"]
    # The second match reversed, the receipt keeps what it knocked off the first invoice.
    page = click(admin, page, "Top_Reverse")
    page = click(admin, select(admin, page, "RadGrid4", row_index(page, second_invoice)), "Top_Reverse")
    assert alerts(page) == ["Record(s) delete sucessfully"]
    assert open_amounts(second_invoice, credits[0]) == ["200.0000", "100.0000"]
    assert open_amounts(invoices[0], credits[0]) == ["900.0000", "100.0000"]
    assert sql("SELECT TK_DOC_NO_SRC FROM PKG_DOC_KNOCKOFF WHERE TK_ACC_CODE = '%s'" % CUSTOMERS[0]) == [[invoices[0]]]


def test_one_of_two_matches_of_an_invoice_reversed(admin, documents):
    """The receipt knocked off the invoice in two runs, 100 and then 150: reversing the second match
    takes back its 150 only."""
    invoices, credits = documents
    for amount in ("100", "150"):
        page = click(admin, admin.get(PROCESS), "Top_Process", {"CodeValue": CUSTOMERS[0], "cst_type": "1"})
        page = select(admin, select(admin, page, "RadGrid2", row_index(page, invoices[0])), "RadGrid3")
        for grid in ("RadGrid2", "RadGrid3"):
            box = page.name_of(grid + "$ctl00$r0$knockoff_amt")
            page = post(admin, page, {box: amount}, target=box)
        page = click(admin, page, "Top_Process")
        assert alerts(page) == ["KnockOff sucesfully perform on " + CUSTOMERS[0]], text(page)[:600]
    assert open_amounts(invoices[0], credits[0]) == ["750.0000", "250.0000"]
    page = click(admin, page, "Top_Reverse")
    page = click(admin, select(admin, page, "RadGrid4", row_index(page, "150.0000")), "Top_Reverse")
    assert alerts(page) == ["Record(s) delete sucessfully"]
    assert open_amounts(invoices[0], credits[0]) == ["900.0000", "100.0000"]
    assert sql("SELECT TK_DOC_NO_SRC, TK_DOC_NO_TGT, TK_AMOUNT FROM PKG_DOC_KNOCKOFF WHERE TK_ACC_CODE = '%s'" % CUSTOMERS[0]) == [[invoices[0], credits[0], "100.0000"]]
    # The other match reversed too, the documents are open again as before.
    page = click(admin, select(admin, click(admin, admin.get(PROCESS), "Top_Reverse", {"CodeValue": CUSTOMERS[0]}), "RadGrid4"), "Top_Reverse")
    assert alerts(page) == ["Record(s) delete sucessfully"]
    assert open_amounts(invoices[0], credits[0]) == ["1000.0000", "0.0000"]
