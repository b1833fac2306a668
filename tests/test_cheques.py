"""GL cheque payments, receipts and bank reconciliation, each through its menu screen."""
import datetime
import html
import re
import subprocess
import urllib.parse

import pytest

from helpers import Browser, sign_in


def sql(query):
    """The rows of a query on the program's database, each a list of strings."""
    out = subprocess.run(["mysql", "-h", "127.0.0.1", "-u", "alrorex", "-palrorex", "alrorex",
                          "-N", "-B", "-e", query], capture_output=True, text=True, check=True).stdout
    return [line.split("\t") for line in out.splitlines()]


def message(page):
    """The text of the page's message label."""
    m = re.search(r'<span id="[^"]*lblMessage"[^>]*>(.*?)</span>', page.text, re.S)
    return html.unescape(re.sub(r"<[^>]+>", "", m.group(1))).strip() if m else ""


def click(browser, page, button, **values):
    """Posts the form with the given control values by clicking a button."""
    return browser.post(page, {page.name_of(k): v for k, v in values.items()}, button=page.name_of(button))


def tick(browser, page, name, checked=True):
    """Ticks (or clears) an auto-posting check box, given its posted name."""
    page.fields = [(n, k, v, checked if n == name else c) for n, k, v, c in page.fields]
    return browser.post(page, target=name)


def grid_text(page, grid):
    """The HTML of a grid's table, from its id to the table's end."""
    start = page.text.index('_%s"' % grid)
    return page.text[start:page.text.index("</table>", start)]


@pytest.fixture(scope="module")
def admin():
    browser = Browser()
    page = sign_in(browser, "admin", "admin123")
    assert page.url.endswith("/ISHerp_GL.aspx"), page.url
    return browser


# 40. Enter a cheque payment (others)

def pick(browser, page, checklist, column, title):
    """Filters a check list on a column and double-clicks the row showing title."""
    grid = "ctl00$ContentPlaceHolder1$%s$RadGrid1" % checklist
    box = next(n for n, _, _, _ in page.fields if n.startswith(grid + "$") and n.endswith("FilterTextBox_" + column))
    page = browser.post(page, {box: title}, button=box.replace("FilterTextBox_", "Filter_"))
    table = page.text[page.text.index('name="%s"' % grid):]
    index = next(re.search(r'data-index="(\d+)"', row).group(1) for row in re.findall(r"<tr[^>]*>.*?</tr>", table, re.S)
                 if re.search(r">\s*%s\s*<" % re.escape(title), row))
    return browser.post(page, {"__EVENTTARGET": grid, "__EVENTARGUMENT": "FireCommand:DoubleClick:" + index})


def alert(page):
    """The text of the saved-voucher alert."""
    m = re.search(r'lblAlert"[^>]*>([^<]*)<', page.text)
    return html.unescape(m.group(1)) if m else ""


@pytest.fixture(scope="module")
def cheque_setup():
    """A bank account paid from by voucher type CP, an expense account, and a cleaning contractor
    (a party of withholding tax type S1 at 10%, credited to a tax account)."""
    sql("DELETE FROM GL_CHEQUES WHERE CHQ_VCHR_TYPE = 'CP'; DELETE FROM GL_CHQWHTDETAIL WHERE CWD_CHQ_VCHR_TYPE = 'CP'; DELETE FROM GL_SUPP_WHT WHERE SW_GL_CODE = '0501'; "
        "DELETE FROM GL_CHQSTSP WHERE CST_VCHR_TYPE = 'CP'; "
        "DELETE FROM GL_CHEQUEDETAIL WHERE CD_CHQ_VCHR_TYPE = 'CP'; DELETE FROM GL_VCHRDETAIL WHERE VD_VCHR_TYPE = 'CP'; DELETE FROM GL_VCHRMASTER WHERE VM_VCHR_TYPE = 'CP'")
    sql("INSERT IGNORE INTO GL_CHARTOFACC (CA_CO_CODE, CA_SITE_CODE, CA_ACC_CODE, CA_ACC_CODE_MASK, CA_TITLE, CA_TYPE, CA_LVL, CA_NATURE, CA_ACCOUNT_TYPE, CA_ACTIVE_TAG, CA_ISNEGATIVE) VALUES "
        "('0001', '0001', '0200', '02-00', 'Cheque Bank', '2', 1, '1', '3', '1', '1'), ('0001', '0001', '0500', '05-00', 'Office Rent', '2', 1, '5', '0', '1', '1'), "
        "('0001', '0001', '0501', '05-01', 'Cleaning Services', '2', 1, '5', '0', '1', '1'), ('0001', '0001', '0300', '03-00', 'Tax Payable', '2', 1, '2', '0', '1', '1')")
    sql("INSERT IGNORE INTO GL_VCHRTYPE (VT_CO_CODE, VT_CODE, VT_TITLE, VT_SHORT_NAME, VT_SYSTYPE, VT_SYSTYPE_PRN, VT_ACTIVE, VT_SITE_CODE, VT_AUTO_NO, "
        "VT_SHOW_VCHRNUMBER, VT_INIT_AT_PER_END, VT_POST_STATUS, VT_DFLT_ACCOUNT, VT_CURR_CODE) "
        "VALUES ('0001', 'CP', 'Cheque Payment', 'CP', '2', '2', '1', '0001', '1', '1', '1', '0', '0200', '0001')")
    sql("INSERT IGNORE INTO GL_VCHRTYPEUSER (VTU_CO_CODE, VTU_SITE_CODE, VTU_CODE, VTU_USRID, VTU_ALLOWMODIFY, VTU_ALLOWVERIFY, VTU_VERLVL) "
        "VALUES ('0001', '0001', 'CP', 'admin', '1', '1', 1)")
    sql("INSERT IGNORE INTO GL_SUPPTYPE (ST_CO_CODE, ST_SITE_CODE, ST_CODE, ST_DESC, ST_WHT_RATE, ST_WHT_LIMIT, ST_RENT) VALUES ('0001', '0001', 'S1', 'Services tax', 10, 0, '0')")
    sql("INSERT IGNORE INTO GL_SUPPLIER (SUP_CO_CODE, SUP_CODE, SUP_WHTTYPE, SUP_TAX_CR_ACC) VALUES ('0001', '0501', 'S1', '0300')")


def new_cheque(browser, payee, amount, cheque_no, narration=""):
    """Opens a new CP cheque and fills it in: payee picked by title, amount, cheque number."""
    page = browser.get("GL/IChequePaymentOthers.aspx?MnuCode=010303")
    assert page.status == 200
    page = browser.post(page, button=page.name_of("Top_New"))
    page = browser.post(page, {page.name_of("ddlVchType"): "CP"}, target=page.name_of("ddlVchType"))
    page = pick(browser, page, "COAP_CODE", "CA_TITLE", payee)
    return browser.post(page, {page.name_of("txtDbtAmt"): amount, page.name_of("_txt_Cheque"): cheque_no, page.name_of("txtVchrNarr"): narration},
                        target=page.name_of("txtDbtAmt"))


def test_cheque_payment_pays_a_party_from_the_bank(admin, cheque_setup):
    page = new_cheque(admin, "Office Rent", "1000", "5001", "July rent")
    assert [v for n, _, v, _ in page.fields if n.endswith("COAB_CODE$TextBox1")] == ["02-00"]
    page = admin.post(page, button=page.name_of("Top_Save"))
    assert alert(page) == "Voucher number 1 created.", message(page)
    assert sql("SELECT CHQ_GL_BANK_CODE, CHQ_PAID_TO, CHQ_BANKCHQUENO, CHQ_TOTAL_COST, DATE(CHQ_DUEDATE) FROM GL_CHEQUES WHERE CHQ_VCHR_TYPE = 'CP' AND CHQ_VCHR_NO = '1'") == [
        ["0200", "0500", "5001", "1000.0000", "2026-07-22"]]
    assert sql("SELECT VM_DESC FROM GL_VCHRMASTER WHERE VM_VCHR_TYPE = 'CP' AND VM_NO = '1'") == [["July rent"]]
    assert sql("SELECT VD_ACC_CODE, VD_DR_AMT, VD_CR_AMT FROM GL_VCHRDETAIL WHERE VD_VCHR_TYPE = 'CP' AND VD_VCHR_NO = '1' ORDER BY VD_TRANS_NO") == [
        ["0200", "0.0000", "1000.0000"], ["0500", "1000.0000", "0.0000"]]


def test_cheque_payment_withholds_the_party_tax_type_rate(admin, cheque_setup):
    page = new_cheque(admin, "Cleaning Services", "2000", "5002")
    rate = [v for n, _, v, _ in page.fields if n.endswith("txtWHTRate")]
    assert rate == ["10.0000"]
    # The tax has to be credited to an account.
    page = admin.post(page, button=page.name_of("Top_Save"))
    assert message(page) == "Error: WHT Tax Credit A/c cannot be Empty"
    page = pick(admin, page, "COACR_CODE", "CA_TITLE", "Tax Payable")
    page = admin.post(page, button=page.name_of("Top_Save"))
    no = alert(page).split()[2]
    assert alert(page) == "Voucher number %s created." % no, message(page)
    assert sql("SELECT CWD_CHQ_BANK_ACC, CWD_WHT_TYPE, CWD_WHT_RATE, CWD_TAXABLE_AMT, CWD_WHT_AMT, CWD_NET_AMT, CWD_WHT_ACC FROM GL_CHQWHTDETAIL "
               "WHERE CWD_CHQ_VCHR_TYPE = 'CP'") == [["0200", "S1", "10.0000", "2000.0000", "200.0000", "1800.0000", "0300"]]
    assert sql("SELECT VD_ACC_CODE, VD_DR_AMT, VD_CR_AMT FROM GL_VCHRDETAIL WHERE VD_VCHR_TYPE = 'CP' AND VD_VCHR_NO = '%s' ORDER BY VD_TRANS_NO" % no) == [
        ["0200", "0.0000", "1800.0000"], ["0501", "2000.0000", "0.0000"], ["0300", "0.0000", "200.0000"]]
    assert sql("SELECT SW_WHT_TYPE, SW_WHT_AMT FROM GL_SUPP_WHT WHERE SW_GL_CODE = '0501'") == [["S1", "2000.0000"]]


def test_cheque_payment_refuses_a_cheque_without_its_number_or_twice_the_same(admin, cheque_setup):
    count = sql("SELECT COUNT(*) FROM GL_VCHRMASTER WHERE VM_VCHR_TYPE = 'CP'")
    page = new_cheque(admin, "Office Rent", "300", "")
    page = admin.post(page, button=page.name_of("Top_Save"))
    assert message(page) == "Error: Cheque Number Cannot Be Empty"
    page = admin.post(page, {page.name_of("_txt_Cheque"): "7001"}, button=page.name_of("Top_Save"))
    assert alert(page).startswith("Voucher number"), message(page)
    page = new_cheque(admin, "Office Rent", "300", "7001")
    page = admin.post(page, button=page.name_of("Top_Save"))
    assert message(page) == "Error: Duplicate Cheque Not Allowed, Select Unique Cheque no."
    assert sql("SELECT COUNT(*) FROM GL_VCHRMASTER WHERE VM_VCHR_TYPE = 'CP'") == [[str(int(count[0][0]) + 1)]]


def test_cheque_payment_keeps_nothing_of_a_cheque_whose_save_fails(admin, cheque_setup):
    count = sql("SELECT COUNT(*) FROM GL_VCHRMASTER WHERE VM_VCHR_TYPE = 'CP'")
    page = new_cheque(admin, "Office Rent", "300", "7002")
    # An emptied exchange rate fails the save after the voucher was begun.
    page = admin.post(page, {page.name_of("txtCurrency1"): ""}, button=page.name_of("Top_Save"))
    assert alert(page) == "" and message(page) == "Input string was not in a correct format."
    assert sql("SELECT COUNT(*) FROM GL_VCHRMASTER WHERE VM_VCHR_TYPE = 'CP'") == count


def open_latest_cheque(browser, button):
    """Opens the cheque list, selects its first row (the latest cheque) and clicks a top button."""
    page = browser.get("GL/IChequePaymentOthers.aspx?MnuCode=010303")
    return browser.post(page, {page.name_of("gv_lstPayment"): "0"}, button=page.name_of(button))


def test_cheque_payment_revises_a_saved_cheque(admin, cheque_setup):
    page = new_cheque(admin, "Office Rent", "1000", "5101", "August rent")
    page = admin.post(page, button=page.name_of("Top_Save"))
    no = alert(page).split()[2]
    page = open_latest_cheque(admin, "Top_Edit")
    assert [v for n, _, v, _ in page.fields if n.endswith(("_txt_Cheque", "txtDbtAmt", "txtVchrNarr"))] == ["August rent", "5101", "1000.00"], message(page)
    # The amount of an opened cheque is locked; its number and narration can be revised.
    page = admin.post(page, {page.name_of("_txt_Cheque"): "5111", page.name_of("txtVchrNarr"): "August rent, second cheque"}, button=page.name_of("Top_Save"))
    assert alert(page) == "Voucher number %s updated." % no, message(page)
    assert sql("SELECT CHQ_BANKCHQUENO, CHQ_TOTAL_COST FROM GL_CHEQUES WHERE CHQ_VCHR_TYPE = 'CP' AND CHQ_VCHR_NO = '%s'" % no) == [["5111", "1000.0000"]]
    assert sql("SELECT VM_DESC FROM GL_VCHRMASTER WHERE VM_VCHR_TYPE = 'CP' AND VM_NO = '%s'" % no) == [["August rent, second cheque"]]
    assert sql("SELECT VD_ACC_CODE, VD_DR_AMT, VD_CR_AMT FROM GL_VCHRDETAIL WHERE VD_VCHR_TYPE = 'CP' AND VD_VCHR_NO = '%s' ORDER BY VD_TRANS_NO" % no) == [
        ["0200", "0.0000", "1000.0000"], ["0500", "1000.0000", "0.0000"]]


def test_cheque_payment_cancels_a_cheque_which_then_cannot_be_revised(admin, cheque_setup):
    page = new_cheque(admin, "Office Rent", "400", "5102")
    page = admin.post(page, button=page.name_of("Top_Save"))
    no = alert(page).split()[2]
    page = open_latest_cheque(admin, "Top_Cancel")
    chq = sql("SELECT CHQ_NO FROM GL_CHEQUES WHERE CHQ_VCHR_TYPE = 'CP' AND CHQ_VCHR_NO = '%s'" % no)[0][0]
    assert message(page) == "Information, Chq No. %s has been cancelled.!" % chq
    assert sql("SELECT CHQ_STATUS FROM GL_CHEQUES WHERE CHQ_VCHR_TYPE = 'CP' AND CHQ_VCHR_NO = '%s'" % no) == [["Cancelled"]]
    assert sql("SELECT VM_FIN_EFFECT FROM GL_VCHRMASTER WHERE VM_VCHR_TYPE = 'CP' AND VM_NO = '%s'" % no) == [["0"]]
    assert sql("SELECT COUNT(*) FROM GL_VCHRDETAIL WHERE VD_VCHR_TYPE = 'CP' AND VD_VCHR_NO = '%s'" % no) == [["0"]]
    page = open_latest_cheque(admin, "Top_Edit")
    assert message(page) == "This cheque has been cancelled and cannot be revised."
    page = open_latest_cheque(admin, "Top_Cancel")
    assert message(page) == "This cheque has been cancelled and cannot be revised."


def test_cheque_payment_knocks_off_an_open_bill_of_the_party(admin, cheque_setup):
    sql("DELETE FROM GL_VCHRDETAIL WHERE VD_VCHR_TYPE = 'JV' AND VD_VCHR_NO = '901'; DELETE FROM GL_TRACKKNOCKOFF WHERE TK_CHQ_VCHR_TYPE = 'CP'")
    sql("INSERT INTO GL_VCHRDETAIL (VD_CO_CODE, VD_SITE_CODE, VD_YEAR, VD_VCHR_PER, VD_VCHR_TYPE, VD_VCHR_NO, VD_TRANS_NO, VD_ACC_CODE, VD_DR_AMT, VD_CR_AMT, VD_DT, "
        "VD_DESC, VD_REF, VD_CURR_CODE) VALUES ('0001', '0001', '2026', 1, 'JV', '901', 1, '0501', 0, 800, '2026-07-03', 'Cleaning bill', 'B-77', '0001')")
    page = new_cheque(admin, "Cleaning Services", "0", "5103")
    assert re.search(r">B-77<.*?>800\.0000<", grid_text(page, "gv_Knockcdt"), re.S)
    page = tick(admin, page, page.name_of("selectcdt"))
    page = admin.post(page, {page.name_of("txtCreditAmtKO"): "500"}, target=page.name_of("txtCreditAmtKO"))
    assert [v for n, _, v, _ in page.fields if n.endswith("txtDbtAmt")] == ["500.00"]
    page = pick(admin, page, "COACR_CODE", "CA_TITLE", "Tax Payable")
    page = admin.post(page, button=page.name_of("Top_Save"))
    no = alert(page).split()[2]
    assert alert(page) == "Voucher number %s created." % no, message(page)
    assert sql("SELECT VD_AMT_SETOFF FROM GL_VCHRDETAIL WHERE VD_VCHR_TYPE = 'JV' AND VD_VCHR_NO = '901'") == [["500.0000"]]
    assert sql("SELECT TK_VCHRTYPE_TGT, TK_VCHRNO_TGT, TK_VCHRTYPE_SRC, TK_VCHRNO_SRC, TK_AMOUNT FROM GL_TRACKKNOCKOFF WHERE TK_CHQ_VCHR_TYPE = 'CP'") == [
        ["JV", "901", "CP", no, "500.0000"]]
    # The bill stays open for the rest only.
    page = new_cheque(admin, "Cleaning Services", "0", "5104")
    assert re.search(r">B-77<.*?>300\.0000<", grid_text(page, "gv_Knockcdt"), re.S)


def test_cheque_payment_knocks_off_a_fractional_part_of_a_bill_and_unticks_it(admin, cheque_setup):
    sql("DELETE FROM GL_VCHRDETAIL WHERE VD_VCHR_TYPE = 'JV' AND VD_VCHR_NO = '903'")
    sql("INSERT IGNORE INTO GL_CHARTOFACC (CA_CO_CODE, CA_SITE_CODE, CA_ACC_CODE, CA_ACC_CODE_MASK, CA_TITLE, CA_TYPE, CA_LVL, CA_NATURE, CA_ACCOUNT_TYPE, CA_ACTIVE_TAG, "
        "CA_ISNEGATIVE) VALUES ('0001', '0001', '0504', '05-04', 'Courier Services', '2', 1, '5', '0', '1', '1')")
    sql("INSERT IGNORE INTO GL_SUPPLIER (SUP_CO_CODE, SUP_CODE, SUP_WHTTYPE, SUP_TAX_CR_ACC) VALUES ('0001', '0504', 'S1', '0300')")
    sql("INSERT INTO GL_VCHRDETAIL (VD_CO_CODE, VD_SITE_CODE, VD_YEAR, VD_VCHR_PER, VD_VCHR_TYPE, VD_VCHR_NO, VD_TRANS_NO, VD_ACC_CODE, VD_DR_AMT, VD_CR_AMT, VD_DT, "
        "VD_DESC, VD_REF, VD_CURR_CODE) VALUES ('0001', '0001', '2026', 1, 'JV', '903', 1, '0504', 0, 600, '2026-07-03', 'Courier bill', 'B-78', '0001')")
    page = new_cheque(admin, "Courier Services", "0", "5107")
    page = tick(admin, page, page.name_of("selectcdt"))
    page = admin.post(page, {page.name_of("txtCreditAmtKO"): "250.50"}, target=page.name_of("txtCreditAmtKO"))
    assert [v for n, _, v, _ in page.fields if n.endswith("txtDbtAmt")] == ["250.50"], message(page)
    # Unticking the bill takes its knock-off off the cheque again.
    page = tick(admin, page, page.name_of("selectcdt"), checked=False)
    assert message(page) == ""
    assert [v for n, _, v, _ in page.fields if n.endswith("txtDbtAmt")] == ["0.00"]


def test_cheque_payment_counts_a_rent_payment_below_the_limit_towards_the_year(admin, cheque_setup):
    """A landlord (rent tax type R1, taxed only past 150,000 a year) is paid 1,000: no tax yet,
    but the payment counts towards the year's total."""
    sql("DELETE FROM GL_SUPP_WHT WHERE SW_GL_CODE = '0503'")
    sql("INSERT IGNORE INTO GL_CHARTOFACC (CA_CO_CODE, CA_SITE_CODE, CA_ACC_CODE, CA_ACC_CODE_MASK, CA_TITLE, CA_TYPE, CA_LVL, CA_NATURE, CA_ACCOUNT_TYPE, CA_ACTIVE_TAG, "
        "CA_ISNEGATIVE) VALUES ('0001', '0001', '0503', '05-03', 'Shop Rent', '2', 1, '5', '0', '1', '1')")
    sql("INSERT IGNORE INTO GL_SUPPTYPE (ST_CO_CODE, ST_SITE_CODE, ST_CODE, ST_DESC, ST_WHT_RATE, ST_WHT_LIMIT, ST_RENT) VALUES ('0001', '0001', 'R1', 'Rent tax', 5, 0, '1')")
    sql("INSERT IGNORE INTO GL_SUPPLIER (SUP_CO_CODE, SUP_CODE, SUP_WHTTYPE, SUP_TAX_CR_ACC, SUP_CO_STATUS) VALUES ('0001', '0503', 'R1', '0300', '1')")
    page = new_cheque(admin, "Shop Rent", "1000", "5109")
    page = pick(admin, page, "COACR_CODE", "CA_TITLE", "Tax Payable")
    page = admin.post(page, button=page.name_of("Top_Save"))
    no = alert(page).split()[2]
    assert alert(page) == "Voucher number %s created." % no, message(page)
    assert sql("SELECT SW_WHT_TYPE, SW_WHT_AMT FROM GL_SUPP_WHT WHERE SW_GL_CODE = '0503'") == [["R1", "1000.0000"]]


def test_cheque_payment_pays_more_than_one_line_copying_a_line(admin, cheque_setup):
    """With cost-centre transactions on, a cheque pays several lines, each credited to the bank."""
    sql("UPDATE GL_PARAMETERS SET PAR_GENCCTRANS = '1'")
    try:
        page = new_cheque(admin, "Office Rent", "0", "5106")
        page = tick(admin, page, page.name_of("chkIswHT"))
        page = admin.post(page, button=page.name_of("TopAddNewCheque"))
        page = pick(admin, page, "gv_Cheque$ctl00$r0$txtAccountCode", "CA_TITLE", "Office Rent")
        page = admin.post(page, {page.name_of("r0$txtDebitAmt"): "700"}, target=page.name_of("r0$txtDebitAmt"))
        page = admin.post(page, {page.name_of("gv_Cheque"): "0"}, button=page.name_of("TopCopyCheque"))
        assert [v for n, _, v, _ in page.fields if n.endswith("txtAccountTitle")] == ["Office Rent", "Office Rent"]
        page = admin.post(page, {page.name_of("r1$txtDebitAmt"): "300"}, target=page.name_of("r1$txtDebitAmt"))
        assert [v for n, _, v, _ in page.fields if n.endswith("txtDbtAmt")] == ["1000.00"]
        page = admin.post(page, button=page.name_of("Top_Save"))
        no = alert(page).split()[2]
        assert alert(page) == "Voucher number %s created." % no, message(page)
    finally:
        sql("UPDATE GL_PARAMETERS SET PAR_GENCCTRANS = NULL")
    assert sql("SELECT CHQ_TOTAL_COST FROM GL_CHEQUES WHERE CHQ_VCHR_TYPE = 'CP' AND CHQ_VCHR_NO = '%s'" % no) == [["1000.0000"]]
    assert sql("SELECT VD_ACC_CODE, VD_DR_AMT, VD_CR_AMT FROM GL_VCHRDETAIL WHERE VD_VCHR_TYPE = 'CP' AND VD_VCHR_NO = '%s' ORDER BY VD_TRANS_NO" % no) == [
        ["0200", "0.0000", "700.0000"], ["0200", "0.0000", "300.0000"], ["0500", "700.0000", "0.0000"], ["0500", "300.0000", "0.0000"]]


def two_line_cheque(browser, title, code):
    """A new withholding cheque paid to title, with a line of 700 copied to a second line of 300."""
    page = new_cheque(browser, title, "0", code)
    page = tick(browser, page, page.name_of("chkIswHT"))
    page = browser.post(page, button=page.name_of("TopAddNewCheque"))
    page = pick(browser, page, "gv_Cheque$ctl00$r0$txtAccountCode", "CA_TITLE", title)
    page = browser.post(page, {page.name_of("r0$txtDebitAmt"): "700"}, target=page.name_of("r0$txtDebitAmt"))
    page = browser.post(page, {page.name_of("gv_Cheque"): "0"}, button=page.name_of("TopCopyCheque"))
    return browser.post(page, {page.name_of("r1$txtDebitAmt"): "300"}, target=page.name_of("r1$txtDebitAmt"))


def test_cheque_payment_keeps_the_tax_amount_of_each_line(admin, cheque_setup):
    """With cost-centre transactions on, each line paid to the cleaning contractor has its own
    withholding row, whose tax amount is revised on its own."""
    sql("UPDATE GL_PARAMETERS SET PAR_GENCCTRANS = '1'")
    try:
        page = two_line_cheque(admin, "Cleaning Services", "5112")
        assert [v for n, _, v, _ in page.fields if "gv_WHT" in n and n.endswith("txtTaxAmt")] == ["700.00", "300.00"]
        page = admin.post(page, {page.name_of("gv_WHT$ctl00$r1$txtTaxAmt"): "250"}, target=page.name_of("gv_WHT$ctl00$r1$txtTaxAmt"))
    finally:
        sql("UPDATE GL_PARAMETERS SET PAR_GENCCTRANS = NULL")
    assert re.search(r'lblTaxAmt_tot"[^>]*>([^<]*)<', page.text).group(1) == "950", message(page)


def pick_analysis(browser, page, row, title):
    """Filters the analysis picker of a cheque line on its description and double-clicks title."""
    grid = page.name_of("gv_Cheque$ctl00$r%d$txtAnalysis$grd_analy1" % row)
    box = next(n for n, _, _, _ in page.fields if n.startswith(grid + "$") and n.endswith("FilterTextBox_AN1_DESC"))
    page = browser.post(page, {box: title}, button=box.replace("FilterTextBox_", "Filter_"))
    table = page.text[page.text.index('name="%s"' % grid):]
    index = next(re.search(r'data-index="(\d+)"', tr).group(1) for tr in re.findall(r"<tr[^>]*>.*?</tr>", table, re.S)
                 if re.search(r">\s*%s\s*<" % re.escape(title), tr))
    return browser.post(page, {"__EVENTTARGET": grid, "__EVENTARGUMENT": "FireCommand:DoubleClick:" + index})


def test_cheque_payment_keeps_the_analysis_code_of_each_line_when_revised(admin, cheque_setup):
    """With cost-centre transactions on, each line of a cheque carries its own analysis code."""
    sql("INSERT IGNORE INTO GL_ANALYSIS1 (AN1_CO_CODE, AN1_CODE, AN1_DESC, AN1_ACTIVE_TAG) VALUES ('0001', 'NR', 'North Region', '1'), ('0001', 'SR', 'South Region', '1')")
    sql("UPDATE GL_PARAMETERS SET PAR_GENCCTRANS = '1'")
    try:
        page = two_line_cheque(admin, "Office Rent", "5114")
        page = pick_analysis(admin, page, 0, "North Region")
        page = pick_analysis(admin, page, 1, "South Region")
        page = admin.post(page, button=page.name_of("Top_Save"))
        no = alert(page).split()[2]
        lines = "SELECT VD_DR_AMT, VD_ANALYSIS1 FROM GL_VCHRDETAIL WHERE VD_VCHR_TYPE = 'CP' AND VD_VCHR_NO = '%s' AND VD_DR_AMT > 0 ORDER BY VD_TRANS_NO" % no
        assert sql(lines) == [["700.0000", "NR"], ["300.0000", "SR"]], message(page)
        page = open_latest_cheque(admin, "Top_Edit")
        page = admin.post(page, button=page.name_of("Top_Save"))
        assert alert(page) == "Voucher number %s updated." % no, message(page)
    finally:
        sql("UPDATE GL_PARAMETERS SET PAR_GENCCTRANS = NULL; DELETE FROM GL_ANALYSIS1 WHERE AN1_CODE IN ('NR', 'SR')")
    assert sql(lines) == [["700.0000", "NR"], ["300.0000", "SR"]]


def test_cheque_payment_withholds_sales_tax_at_the_party_rate(admin, cheque_setup):
    """A printer charging 17% sales tax, of which 20% is withheld (STSP), besides the 10% S1 tax."""
    sql("INSERT IGNORE INTO GL_CHARTOFACC (CA_CO_CODE, CA_SITE_CODE, CA_ACC_CODE, CA_ACC_CODE_MASK, CA_TITLE, CA_TYPE, CA_LVL, CA_NATURE, CA_ACCOUNT_TYPE, CA_ACTIVE_TAG, "
        "CA_ISNEGATIVE) VALUES ('0001', '0001', '0509', '05-09', 'Printing Supplies', '2', 1, '5', '0', '1', '1')")
    sql("INSERT IGNORE INTO GL_SUPPLIER (SUP_CO_CODE, SUP_CODE, SUP_WHTTYPE, SUP_TAX_CR_ACC, SUP_SAL_TAXABLE, SUP_STAX_STSP, SUP_STSP_RATE, SUP_SALESTAXREGNO) "
        "VALUES ('0001', '0509', 'S1', '0300', '1', 17, 20, 'ST-9')")
    page = new_cheque(admin, "Printing Supplies", "1170", "5105")
    page = admin.post(page, {page.name_of("rdStrip"): "6"}, button=page.name_of("TopAddNewThis"))
    assert [v for n, _, v, _ in page.fields if n.endswith(("txtSalesTaxAmt", "txtStspRate"))] == ["170.00", "20.0000"]
    ddl = page.name_of("ddl_STSPType")
    page = admin.post(page, {ddl: "2"}, target=ddl)
    assert [v for n, _, v, _ in page.fields if n.endswith("txtStspAmt") and "gv_STSP" in n] == ["34.00"]
    page = pick(admin, page, "COACR_CODE", "CA_TITLE", "Tax Payable")
    page = admin.post(page, button=page.name_of("Top_Save"))
    assert message(page) == "Error: STSP A/c cannot be Empty"
    page = pick(admin, page, "COAST_CODE", "CA_TITLE", "Tax Payable")
    page = admin.post(page, button=page.name_of("Top_Save"))
    no = alert(page).split()[2]
    assert alert(page) == "Voucher number %s created." % no, message(page)
    assert sql("SELECT CST_STSP_TYPE, CST_SALESTAX_AMT, CST_STSP_RATE, CST_STSP_AMT FROM GL_CHQSTSP WHERE CST_VCHR_TYPE = 'CP'") == [["2", "170.0000", "20.0000", "34.0000"]]
    assert sql("SELECT VD_ACC_CODE, VD_DR_AMT, VD_CR_AMT FROM GL_VCHRDETAIL WHERE VD_VCHR_TYPE = 'CP' AND VD_VCHR_NO = '%s' ORDER BY VD_TRANS_NO" % no) == [
        ["0200", "0.0000", "1019.0000"], ["0509", "1170.0000", "0.0000"], ["0300", "0.0000", "117.0000"], ["0300", "0.0000", "34.0000"]]


def test_cheque_payment_keeps_the_other_sales_tax_rows_when_one_is_deleted(admin, cheque_setup):
    """A stationer charging sales tax, of which 20% is withheld, and no income tax."""
    sql("INSERT IGNORE INTO GL_CHARTOFACC (CA_CO_CODE, CA_SITE_CODE, CA_ACC_CODE, CA_ACC_CODE_MASK, CA_TITLE, CA_TYPE, CA_LVL, CA_NATURE, CA_ACCOUNT_TYPE, CA_ACTIVE_TAG, "
        "CA_ISNEGATIVE) VALUES ('0001', '0001', '0510', '05-10', 'Stationery Supplies', '2', 1, '5', '0', '1', '1')")
    sql("INSERT IGNORE INTO GL_SUPPLIER (SUP_CO_CODE, SUP_CODE, SUP_SAL_TAXABLE, SUP_STAX_STSP, SUP_STSP_RATE, SUP_SALESTAXREGNO) VALUES ('0001', '0510', '1', 17, 20, 'ST-10')")
    page = new_cheque(admin, "Stationery Supplies", "1170", "5115")
    for row in range(2):
        page = admin.post(page, {page.name_of("rdStrip"): "6"}, button=page.name_of("TopAddNewThis"))
        rate, ddl = ([n for n, _, _, _ in page.fields if n.endswith(field)][row] for field in ("txtStspRate", "ddl_STSPType"))
        page = admin.post(page, {rate: "20"}, target=rate)
        page = admin.post(page, {ddl: "2"}, target=ddl)
    # The party has no tax type, but the page asks for a rate all the same.
    page = admin.post(page, {page.name_of("gv_WHT$ctl00$r0$txtWHTRate"): "10"}, target=page.name_of("gv_WHT$ctl00$r0$txtWHTRate"))
    page = pick(admin, page, "COACR_CODE", "CA_TITLE", "Tax Payable")
    page = pick(admin, page, "COAST_CODE", "CA_TITLE", "Tax Payable")
    page = admin.post(page, button=page.name_of("Top_Save"))
    no = alert(page).split()[2]
    rows = "SELECT CST_STSP_AMT FROM GL_CHQSTSP S JOIN GL_CHEQUES C ON C.CHQ_NO = S.CST_CHQ_NO AND C.CHQ_VCHR_TYPE = S.CST_VCHR_TYPE WHERE C.CHQ_VCHR_NO = '%s'" % no
    assert sorted(sql(rows)) == [["0.0000"], ["34.0000"]], message(page)
    page = open_latest_cheque(admin, "Top_Edit")
    page = admin.post(page, {page.name_of("rdStrip"): "6", page.name_of("gv_STSP"): "1"}, button=page.name_of("TopDeleteThis"))
    assert message(page) == ""
    for rate in ("gv_WHT$ctl00$r0$txtWHTRate", "gv_STSP$ctl00$r0$txtStspRate"):
        page = admin.post(page, {page.name_of(rate): "10"}, target=page.name_of(rate))
    page = admin.post(page, button=page.name_of("Top_Save"))
    assert alert(page) == "Voucher number %s updated." % no, message(page)
    assert sql(rows) == [["34.0000"]]


# 41. Enter a receipt voucher

@pytest.fixture(scope="module")
def receipt_setup():
    """A bank account received into by voucher type RV and a customer account."""
    sql("DELETE FROM GL_RECEIPTS WHERE RE_VCHR_TYPE = 'RV'; DELETE FROM GL_VCHRDETAIL WHERE VD_VCHR_TYPE = 'RV'; DELETE FROM GL_VCHRMASTER WHERE VM_VCHR_TYPE = 'RV'; "
        "DELETE FROM GL_SUPPLIER WHERE SUP_CODE = '0410'")
    sql("INSERT IGNORE INTO GL_CHARTOFACC (CA_CO_CODE, CA_SITE_CODE, CA_ACC_CODE, CA_ACC_CODE_MASK, CA_TITLE, CA_TYPE, CA_LVL, CA_NATURE, CA_ACCOUNT_TYPE, CA_ACTIVE_TAG, CA_ISNEGATIVE) VALUES "
        "('0001', '0001', '0210', '02-10', 'Receipt Bank', '2', 1, '1', '3', '1', '1'), ('0001', '0001', '0410', '04-10', 'Sales Customer', '2', 1, '4', '0', '1', '1')")
    sql("INSERT IGNORE INTO GL_VCHRTYPE (VT_CO_CODE, VT_CODE, VT_TITLE, VT_SHORT_NAME, VT_SYSTYPE, VT_SYSTYPE_PRN, VT_ACTIVE, VT_SITE_CODE, VT_AUTO_NO, "
        "VT_SHOW_VCHRNUMBER, VT_INIT_AT_PER_END, VT_POST_STATUS, VT_DFLT_ACCOUNT, VT_CURR_CODE) "
        "VALUES ('0001', 'RV', 'Receipt Voucher', 'RV', '3', '3', '1', '0001', '1', '1', '1', '0', '0210', '0001')")
    sql("INSERT IGNORE INTO GL_VCHRTYPEUSER (VTU_CO_CODE, VTU_SITE_CODE, VTU_CODE, VTU_USRID, VTU_ALLOWMODIFY, VTU_ALLOWVERIFY, VTU_VERLVL) "
        "VALUES ('0001', '0001', 'RV', 'admin', '1', '1', 1)")


def new_receipt(browser, payer, amount, receipt_no, narration=""):
    """Opens a new RV receipt and fills it in: payer picked by title, amount, receipt number and
    the date of the payer's cheque."""
    page = browser.get("GL/IReviseReceipt.aspx?MnuCode=010304")
    assert page.status == 200
    page = browser.post(page, button=page.name_of("Top_New"))
    page = browser.post(page, {page.name_of("ddlVchType"): "RV"}, target=page.name_of("ddlVchType"))
    page = pick(browser, page, "COAP_CODE", "CA_TITLE", payer)
    return browser.post(page, {page.name_of("txtcdtAmt"): amount, page.name_of("_txt_Cheque"): receipt_no, page.name_of("txtVchrNarr"): narration,
                               page.name_of("rdchqdate$dateInput"): "2026-07-05"}, target=page.name_of("txtcdtAmt"))


def test_receipt_voucher_records_a_receipt_into_the_bank(admin, receipt_setup):
    page = new_receipt(admin, "Sales Customer", "1500", "R-01", "Invoice 12")
    assert [v for n, _, v, _ in page.fields if n.endswith("COAB_CODE$TextBox1")] == ["02-10"]
    page = admin.post(page, button=page.name_of("Top_Save"))
    assert alert(page) == "Voucher number 1 created.", message(page)
    assert sql("SELECT RE_GL_DEBIT_CODE, RE_RECEIVED_FROM, RE_RECEIPT_NO, RE_AMOUNT, RE_VCHR_NO FROM GL_RECEIPTS WHERE RE_VCHR_TYPE = 'RV'") == [
        ["0210", "0410", "R-01", "1500.0000", "1"]]
    assert sql("SELECT VM_DESC FROM GL_VCHRMASTER WHERE VM_VCHR_TYPE = 'RV' AND VM_NO = '1'") == [["Invoice 12"]]
    assert sql("SELECT VD_ACC_CODE, VD_DR_AMT, VD_CR_AMT FROM GL_VCHRDETAIL WHERE VD_VCHR_TYPE = 'RV' AND VD_VCHR_NO = '1' ORDER BY VD_TRANS_NO") == [
        ["0210", "1500.0000", "0.0000"], ["0410", "0.0000", "1500.0000"]]


def test_receipt_voucher_refuses_a_receipt_of_nothing(admin, receipt_setup):
    count = sql("SELECT COUNT(*) FROM GL_RECEIPTS WHERE RE_VCHR_TYPE = 'RV'")
    page = new_receipt(admin, "Sales Customer", "0", "R-02")
    page = admin.post(page, button=page.name_of("Top_Save"))
    assert message(page) == "You have specified an invalid amount."
    assert sql("SELECT COUNT(*) FROM GL_RECEIPTS WHERE RE_VCHR_TYPE = 'RV'") == count


def test_receipt_voucher_dates_a_new_receipt_today_when_it_follows_the_last_receipt(admin, receipt_setup):
    """The receipt date follows the last receipt (a preference), and there is none yet."""
    tree = "ctl00$ContentPlaceHolder1$RadTreeView2"
    sql("INSERT IGNORE INTO GL_PREFMASTER (PF_CO_CODE, PF_SITE_CODE, PF_APPCODE, PF_PRGCODE, PF_PRGDESC) VALUES ('0001', '0001', '00', 'GLRV', 'Receipt Voucher')")
    sql("INSERT IGNORE INTO GL_PREFDETAIL (PD_CO_CODE, PD_SITE_CODE, PD_APPCODE, PD_PRGCODE, PD_PROPERTYCODE, PD_PROPERTYDESC, PD_TYPE, PD_USERVALUE) VALUES "
        "('0001', '0001', '00', 'GLRV', '0000002700', 'Date of the last receipt', 'C', '0'), ('0001', '0001', 'GL', 'GLCP', '0000004600', 'Current date', 'C', '0')")
    try:
        page = admin.get("GL/IPreference.aspx?MnuCode=010203")
        page = admin.post(admin.post(page, {"__EVENTTARGET": tree, "__EVENTARGUMENT": "Expand|0"}), {"__EVENTTARGET": tree, "__EVENTARGUMENT": "Click|0:2"})
        assert "Date of the last receipt" in page.text
        page = admin.post(page, button=page.name_of("Top_Edit"))
        admin.post(page, {page.name_of("chk"): "on"}, button=page.name_of("Top_Save"))
        assert sql("SELECT PD_USERVALUE FROM GL_PREFDETAIL WHERE PD_PRGCODE = 'GLRV' AND PD_PROPERTYCODE = '0000002700'") == [["1"]]
        page = admin.get("GL/IReviseReceipt.aspx?MnuCode=010304")
        page = admin.post(page, button=page.name_of("Top_New"))
        assert [v for n, _, v, _ in page.fields if n.endswith("dtDate$dateInput")] == [datetime.date.today().strftime("%d/%m/%Y")]
    finally:
        sql("DELETE FROM GL_PREFDETAIL WHERE PD_PROPERTYCODE IN ('0000002700', '0000004600') AND PD_PRGCODE IN ('GLRV', 'GLCP'); DELETE FROM GL_PREFMASTER WHERE PF_PRGCODE = 'GLRV'")


def open_latest_receipt(browser, button):
    """Opens the receipt list, selects its first row (the latest receipt) and clicks a top button."""
    page = browser.get("GL/IReviseReceipt.aspx?MnuCode=010304")
    return browser.post(page, {page.name_of("gv_lstReceipt"): "0"}, button=page.name_of(button))


def test_receipt_voucher_revises_and_cancels_a_receipt(admin, receipt_setup):
    page = new_receipt(admin, "Sales Customer", "900", "1101", "Invoice 20")
    page = admin.post(page, button=page.name_of("Top_Save"))
    no = alert(page).split()[2]
    page = open_latest_receipt(admin, "Top_Edit")
    assert [v for n, _, v, _ in page.fields if n.endswith(("_txt_Cheque", "txtcdtAmt"))] == ["1101", "900.00"], message(page)
    # The amount of an opened receipt is locked; its narration can be revised.
    page = admin.post(page, {page.name_of("txtVchrNarr"): "Invoices 20 and 21"}, button=page.name_of("Top_Save"))
    assert alert(page) == "Voucher number %s updated." % no, message(page)
    assert sql("SELECT RE_AMOUNT FROM GL_RECEIPTS WHERE RE_VCHR_TYPE = 'RV' AND RE_RECEIPT_NO = '1101'") == [["900.0000"]]
    assert sql("SELECT VM_DESC FROM GL_VCHRMASTER WHERE VM_VCHR_TYPE = 'RV' AND VM_NO = '%s'" % no) == [["Invoices 20 and 21"]]
    assert sql("SELECT VD_ACC_CODE, VD_DR_AMT, VD_CR_AMT FROM GL_VCHRDETAIL WHERE VD_VCHR_TYPE = 'RV' AND VD_VCHR_NO = '%s' ORDER BY VD_TRANS_NO" % no) == [
        ["0210", "900.0000", "0.0000"], ["0410", "0.0000", "900.0000"]]

    page = open_latest_receipt(admin, "Top_CancelConfirm")
    page = admin.post(page, {page.name_of("gv_lstReceipt"): "0"}, button=page.name_of("Top_Cancel_Yes"))
    assert message(page) == "Information, Receipt No. 1101 has been cancelled.!"
    assert sql("SELECT RE_STATUS FROM GL_RECEIPTS WHERE RE_VCHR_TYPE = 'RV' AND RE_RECEIPT_NO = '1101'") == [["Cancelled"]]
    assert sql("SELECT VM_FIN_EFFECT FROM GL_VCHRMASTER WHERE VM_VCHR_TYPE = 'RV' AND VM_NO = '%s'" % no) == [["0"]]
    assert sql("SELECT COUNT(*) FROM GL_VCHRDETAIL WHERE VD_VCHR_TYPE = 'RV' AND VD_VCHR_NO = '%s'" % no) == [["0"]]
    page = open_latest_receipt(admin, "Top_Edit")
    assert message(page) == "This receipt has been cancelled and cannot be revised."


def test_receipt_voucher_keeps_a_receipt_whose_revision_fails(admin, receipt_setup):
    page = new_receipt(admin, "Sales Customer", "800", "1102")
    page = admin.post(page, button=page.name_of("Top_Save"))
    no = alert(page).split()[2]
    page = open_latest_receipt(admin, "Top_Edit")
    page = admin.post(page, {page.name_of("rdchqdate$dateInput"): ""}, button=page.name_of("Top_Save"))
    assert message(page) != "" or re.search(r'lblError"[^>]*>[^<]+<', page.text)
    assert sql("SELECT RE_AMOUNT FROM GL_RECEIPTS WHERE RE_VCHR_TYPE = 'RV' AND RE_RECEIPT_NO = '1102'") == [["800.0000"]]
    assert sql("SELECT VD_ACC_CODE, VD_DR_AMT, VD_CR_AMT FROM GL_VCHRDETAIL WHERE VD_VCHR_TYPE = 'RV' AND VD_VCHR_NO = '%s' ORDER BY VD_TRANS_NO" % no) == [
        ["0210", "800.0000", "0.0000"], ["0410", "0.0000", "800.0000"]]


def test_receipt_voucher_records_the_tax_deducted_by_the_payer(admin, receipt_setup, cheque_setup):
    page = new_receipt(admin, "Sales Customer", "1000", "1201")
    page = tick(admin, page, page.name_of("chkTax"))
    page = admin.post(page, {page.name_of("ddl_WHTType"): "S1", page.name_of("txtTaxAmt"): "100"}, button=page.name_of("Top_Save"))
    assert message(page) == "You have specified an invalid tax debit A/c."
    page = pick(admin, page, "COACR_CODE", "CA_TITLE", "Tax Payable")
    page = admin.post(page, button=page.name_of("Top_Save"))
    no = alert(page).split()[2]
    assert alert(page) == "Voucher number %s created." % no, message(page)
    assert sql("SELECT RE_WHT_TYPE, RE_TAX_AMT, RE_AMOUNT, RE_WHT_ACC_CODE FROM GL_RECEIPTS WHERE RE_VCHR_TYPE = 'RV' AND RE_RECEIPT_NO = '1201'") == [
        ["S1", "100.0000", "1000.0000", "0300"]]
    assert sql("SELECT VD_ACC_CODE, VD_DR_AMT, VD_CR_AMT FROM GL_VCHRDETAIL WHERE VD_VCHR_TYPE = 'RV' AND VD_VCHR_NO = '%s' ORDER BY VD_TRANS_NO" % no) == [
        ["0210", "900.0000", "0.0000"], ["0410", "0.0000", "1000.0000"], ["0300", "100.0000", "0.0000"]]


def test_receipt_voucher_deducts_the_tax_once_from_a_receipt_of_two_lines(admin, receipt_setup, cheque_setup):
    page = new_receipt(admin, "Sales Customer", "1000", "1206")
    page = tick(admin, page, page.name_of("chkIswHT"))
    page = pick(admin, page, "gv_Cheque$ctl00$r0$txtAccountCode", "CA_TITLE", "Sales Customer")
    page = admin.post(page, {page.name_of("r0$txtDebitAmt"): "700"}, target=page.name_of("r0$txtDebitAmt"))
    page = admin.post(page, {page.name_of("gv_Cheque"): "0"}, button=page.name_of("TopCopyCheque"))
    page = admin.post(page, {page.name_of("r1$txtDebitAmt"): "300"}, target=page.name_of("r1$txtDebitAmt"))
    page = tick(admin, page, page.name_of("chkTax"))
    page = pick(admin, page, "COACR_CODE", "CA_TITLE", "Tax Payable")
    page = admin.post(page, {page.name_of("ddl_WHTType"): "S1", page.name_of("txtTaxAmt"): "100"}, button=page.name_of("Top_Save"))
    no = alert(page).split()[2]
    assert alert(page) == "Voucher number %s created." % no, message(page)
    assert sql("SELECT VD_DR_AMT FROM GL_VCHRDETAIL WHERE VD_VCHR_TYPE = 'RV' AND VD_VCHR_NO = '%s' AND VD_ACC_CODE = '0210' ORDER BY VD_TRANS_NO" % no) == [
        ["600.0000"], ["300.0000"]]


def test_receipt_voucher_records_a_post_dated_cheque(admin, receipt_setup):
    page = new_receipt(admin, "Sales Customer", "500", "1202")
    page = tick(admin, page, page.name_of("chkpostdt"))
    page = admin.post(page, {page.name_of("rdposted$dateInput"): "2026-08-15"}, button=page.name_of("Top_Save"))
    no = alert(page).split()[2]
    assert alert(page) == "Voucher number %s created." % no, message(page)
    assert sql("SELECT VM_POSTDCHQ, DATE(VM_POSTDCHQ_DATE) FROM GL_VCHRMASTER WHERE VM_VCHR_TYPE = 'RV' AND VM_NO = '%s'" % no) == [["1", "2026-08-15"]]


def test_receipt_voucher_knocks_off_an_open_invoice_of_the_party(admin, receipt_setup, cheque_setup):
    """The customer is a party (with tax deducted at 10%) whose invoice of 700 is open."""
    sql("DELETE FROM GL_VCHRDETAIL WHERE VD_VCHR_TYPE = 'JV' AND VD_VCHR_NO = '902'; DELETE FROM GL_TRACKKNOCKOFF WHERE TK_CHQ_VCHR_TYPE = 'RV'")
    sql("INSERT INTO GL_VCHRDETAIL (VD_CO_CODE, VD_SITE_CODE, VD_YEAR, VD_VCHR_PER, VD_VCHR_TYPE, VD_VCHR_NO, VD_TRANS_NO, VD_ACC_CODE, VD_DR_AMT, VD_CR_AMT, VD_DT, "
        "VD_DESC, VD_REF, VD_CURR_CODE) VALUES ('0001', '0001', '2026', 1, 'JV', '902', 1, '0410', 700, 0, '2026-07-03', 'Sales invoice', 'S-12', '0001')")
    sql("INSERT IGNORE INTO GL_SUPPLIER (SUP_CO_CODE, SUP_CODE) VALUES ('0001', '0410')")
    try:
        page = new_receipt(admin, "Sales Customer", "0", "1203")
        assert re.search(r">S-12<.*?>700\.0000<", grid_text(page, "gv_Knockdbt"), re.S)
        page = tick(admin, page, page.name_of("select"))
        page = admin.post(page, {page.name_of("txtDebitAmtKO"): "400"}, target=page.name_of("txtDebitAmtKO"))
        assert [v for n, _, v, _ in page.fields if n.endswith("txtcdtAmt")] == ["400.00"]
        page = pick(admin, page, "COACR_CODE", "CA_TITLE", "Tax Payable")
        page = admin.post(page, {page.name_of("ddl_WHTType"): "S1"}, button=page.name_of("Top_Save"))
        assert message(page) == "You have not specified valid tax amount."
        page = admin.post(page, {page.name_of("txtTaxAmt"): "40"}, button=page.name_of("Top_Save"))
        no = alert(page).split()[2]
        assert alert(page) == "Voucher number %s created." % no, message(page)
        assert sql("SELECT VD_AMT_SETOFF FROM GL_VCHRDETAIL WHERE VD_VCHR_TYPE = 'JV' AND VD_VCHR_NO = '902'") == [["400.0000"]]
        assert sql("SELECT TK_VCHRTYPE_TGT, TK_VCHRNO_TGT, TK_VCHRTYPE_SRC, TK_VCHRNO_SRC, TK_AMOUNT FROM GL_TRACKKNOCKOFF WHERE TK_CHQ_VCHR_TYPE = 'RV'") == [
            ["JV", "902", "RV", no, "400.0000"]]
        page = new_receipt(admin, "Sales Customer", "0", "1204")
        assert re.search(r">S-12<.*?>300\.0000<", grid_text(page, "gv_Knockdbt"), re.S)
    finally:
        sql("DELETE FROM GL_SUPPLIER WHERE SUP_CODE = '0410'")


def test_receipt_voucher_takes_an_unticked_later_invoice_off_the_amount(admin, receipt_setup):
    """The customer is a party with two open invoices, S-12 (700) and S-13 (500)."""
    sql("DELETE FROM GL_VCHRDETAIL WHERE VD_VCHR_TYPE = 'JV' AND VD_VCHR_NO IN ('902', '903')")
    sql("INSERT INTO GL_VCHRDETAIL (VD_CO_CODE, VD_SITE_CODE, VD_YEAR, VD_VCHR_PER, VD_VCHR_TYPE, VD_VCHR_NO, VD_TRANS_NO, VD_ACC_CODE, VD_DR_AMT, VD_CR_AMT, VD_DT, "
        "VD_DESC, VD_REF, VD_CURR_CODE) VALUES ('0001', '0001', '2026', 1, 'JV', '902', 1, '0410', 700, 0, '2026-07-03', 'Sales invoice', 'S-12', '0001'), "
        "('0001', '0001', '2026', 1, 'JV', '903', 1, '0410', 500, 0, '2026-07-04', 'Sales invoice', 'S-13', '0001')")
    sql("INSERT IGNORE INTO GL_SUPPLIER (SUP_CO_CODE, SUP_CODE) VALUES ('0001', '0410')")
    rows = lambda page, field: [n for n, _, _, _ in page.fields if "gv_Knockdbt" in n and n.endswith("$" + field)]
    amount = lambda page: [v for n, _, v, _ in page.fields if n.endswith("txtcdtAmt")]
    try:
        page = new_receipt(admin, "Sales Customer", "0", "1205")
        for row, knock_off in ((0, "400"), (1, "250")):
            page = tick(admin, page, rows(page, "select")[row])
            page = admin.post(page, {rows(page, "txtDebitAmtKO")[row]: knock_off}, target=rows(page, "txtDebitAmtKO")[row])
        assert amount(page) == ["650.00"]
        # Picking the customer again shows the invoices unticked; S-13 ticked again counts once.
        page = pick(admin, page, "COAP_CODE", "CA_TITLE", "Sales Customer")
        page = tick(admin, page, rows(page, "select")[1])
        page = admin.post(page, {rows(page, "txtDebitAmtKO")[1]: "250"}, target=rows(page, "txtDebitAmtKO")[1])
        assert amount(page) == ["650.00"]
        page = tick(admin, page, rows(page, "select")[1], checked=False)
        assert amount(page) == ["400.00"]
    finally:
        sql("DELETE FROM GL_SUPPLIER WHERE SUP_CODE = '0410'; DELETE FROM GL_VCHRDETAIL WHERE VD_VCHR_TYPE = 'JV' AND VD_VCHR_NO IN ('902', '903')")


# 46. Reconcile a bank account

BANK = "0100"


@pytest.fixture()
def bank_vouchers():
    """A bank account with a cheque paid out (BP 1, 500) and a receipt paid in (BR 1, 300) in
    period 1, neither reconciled."""
    sql("DELETE FROM GL_VCHRDETAIL WHERE VD_ACC_CODE = '%s'; DELETE FROM GL_VCHRMASTER WHERE VM_VCHR_TYPE IN ('BP', 'BR') AND VM_NO = '1'" % BANK)
    sql("INSERT IGNORE INTO GL_CHARTOFACC (CA_CO_CODE, CA_SITE_CODE, CA_ACC_CODE, CA_ACC_CODE_MASK, CA_TITLE, CA_TYPE, CA_LVL, CA_ACCOUNT_TYPE, CA_ACTIVE_TAG) "
        "VALUES ('0001', '0001', '%s', '%s', 'Reconcile Bank', '2', 1, '3', '1')" % (BANK, BANK))
    for kind, payee, dr, cr in (("BP", "Office rent", 0, 500), ("BR", "Customer receipt", 300, 0)):
        sql("INSERT INTO GL_VCHRMASTER (VM_CO_CODE, VM_SITE_CODE, VM_YEAR, VM_PER, VM_VCHR_TYPE, VM_NO, VM_DT, VM_DESC, VM_PAYEE, VM_PST_TAG, VM_VERIFIED) "
            "VALUES ('0001', '0001', '2026', 1, '%s', '1', '2026-07-05', '%s', '%s', '0', '0')" % (kind, payee, payee))
        sql("INSERT INTO GL_VCHRDETAIL (VD_CO_CODE, VD_SITE_CODE, VD_YEAR, VD_VCHR_PER, VD_VCHR_TYPE, VD_VCHR_NO, VD_TRANS_NO, VD_ACC_CODE, VD_DR_AMT, VD_CR_AMT, VD_DT, VD_DESC) "
            "VALUES ('0001', '0001', '2026', 1, '%s', '1', 1, '%s', %d, %d, '2026-07-05', '%s')" % (kind, BANK, dr, cr, payee))
    yield
    sql("DELETE FROM GL_VCHRDETAIL WHERE VD_ACC_CODE = '%s'; DELETE FROM GL_VCHRMASTER WHERE VM_VCHR_TYPE IN ('BP', 'BR') AND VM_NO = '1'" % BANK)


def recon_checkbox(page, grid, row):
    """The posted name of the reconcile check box of a row of a grid."""
    names = [n for n, _, _, _ in page.fields if grid in n and n.endswith("chk_recon")]
    return names[row]


def test_bank_reconciliation_reconciles_a_cheque_and_reverses_it(admin, bank_vouchers):
    page = admin.get("GL/Bank_Reconciliation.aspx?MnuCode=010404")
    assert page.status == 200 and "Reconcile Bank" in page.text
    page = click(admin, page, "btn_proceed")
    rows = grid_text(page, "grd_VchrsRecon")
    assert "Office rent" in rows and "Customer receipt" in rows, message(page)
    page = tick(admin, page, recon_checkbox(page, "grd_VchrsRecon", 0))
    footer = re.search(r'lbl_dr_AMT_tot"[^>]*>([^<]*)<', page.text).group(1)
    assert footer == "-500.0000"
    page = click(admin, page, "btnOkay")
    assert message(page) == "Vouchers Reconciled"
    today = datetime.date.today().isoformat()
    assert sql("SELECT VD_VCHR_TYPE, VD_RECON_TAG, DATE(VD_RECON_DT) FROM GL_VCHRDETAIL WHERE VD_ACC_CODE = '%s' ORDER BY VD_VCHR_TYPE" % BANK) == \
        [["BP", "1", today], ["BR", "0", "NULL"]]
    # The reconciled cheque drops out of the list.
    page = click(admin, page, "btn_proceed")
    rows = grid_text(page, "grd_VchrsRecon")
    assert "Customer receipt" in rows and "Office rent" not in rows

    # Reverse: the cheques reconciled between two dates, untick the cheque and OK.
    page = click(admin, page, "btn_reverse")
    page = admin.post(page, {page.name_of("dt_frm$dateInput"): today, page.name_of("dt_to$dateInput"): today}, button=page.name_of("btn_dtOk"))
    rows = grid_text(page, "grd_rev")
    assert "Office rent" in rows and "Customer receipt" not in rows, message(page)
    page = tick(admin, page, recon_checkbox(page, "grd_rev", 0), checked=False)
    page = click(admin, page, "btn_RevOK")
    assert message(page) == "Vouchers Reversed"
    assert sql("SELECT VD_RECON_TAG, VD_RECON_DT FROM GL_VCHRDETAIL WHERE VD_ACC_CODE = '%s' AND VD_VCHR_TYPE = 'BP'" % BANK) == [["0", "NULL"]]
    page = click(admin, page, "btn_proceed")
    rows = grid_text(page, "grd_VchrsRecon")
    assert "Customer receipt" in rows and "Office rent" in rows


def test_bank_reconciliation_marks_a_cheque_issued_without_reconciling_it(admin, bank_vouchers):
    page = admin.get("GL/Bank_Reconciliation.aspx?MnuCode=010404")
    page = click(admin, page, "btn_proceed")
    issued = [n for n, _, _, _ in page.fields if "grd_VchrsRecon" in n and n.endswith("chk_issued")][0]
    page = tick(admin, page, issued)
    page = click(admin, page, "btnOkay")
    assert message(page) == "Vouchers Marked as Issued"
    today = datetime.date.today().isoformat()
    assert sql("SELECT VD_VCHR_TYPE, VD_ISSUED, VD_ISSUED_BY, DATE(VD_ISSUED_DATE), VD_RECON_TAG FROM GL_VCHRDETAIL WHERE VD_ACC_CODE = '%s' "
               "ORDER BY VD_VCHR_TYPE" % BANK) == [["BP", "1", "admin", today, "0"], ["BR", "0", "", "NULL", "0"]]
    # Issued but not reconciled: the cheque stays in the list.
    page = click(admin, page, "btn_proceed")
    assert "Office rent" in grid_text(page, "grd_VchrsRecon")


def test_bank_reconciliation_keeps_its_totals_while_another_user_loads_vouchers(admin, bank_vouchers):
    other = Browser()
    sign_in(other, "admin", "admin123")
    page = click(admin, admin.get("GL/Bank_Reconciliation.aspx?MnuCode=010404"), "btn_proceed")
    page = tick(admin, page, recon_checkbox(page, "grd_VchrsRecon", 0))
    click(other, other.get("GL/Bank_Reconciliation.aspx?MnuCode=010404"), "btn_proceed")
    page = tick(admin, page, recon_checkbox(page, "grd_VchrsRecon", 1))
    assert re.search(r'lbl_dr_AMT_tot"[^>]*>([^<]*)<', page.text).group(1) == "-200.0000"
    assert re.search(r'lbl_reconciled"[^>]*>([^<]*)<', page.text).group(1) == "2"


def test_bank_reconciliation_finds_nothing_in_a_period_without_vouchers(admin, bank_vouchers):
    page = admin.get("GL/Bank_Reconciliation.aspx?MnuCode=010404")
    page = click(admin, page, "btn_proceed", ddl_period="2")
    assert message(page) == "No Record Found"


# 75. Cancelled cheques

def printed(browser, page):
    """The text of the report the page opened through showAlert(key), as the viewer shows it."""
    keys = re.findall(r"showAlert\('([^']*)'\)", page.text)
    assert keys, message(page)
    return html.unescape(re.sub(r"<[^>]+>", " ", browser.get("ReportViewer.aspx?key=" + urllib.parse.quote(keys[-1])).text))


def test_cancelled_cheques_lists_the_cancelled_cheques_of_a_bank(admin, cheque_setup):
    for number in ("6101", "6102"):
        page = new_cheque(admin, "Office Rent", "650", number)
        page = admin.post(page, button=page.name_of("Top_Save"))
    page = open_latest_cheque(admin, "Top_Cancel")
    assert "has been cancelled" in message(page)
    page = admin.get("GL/ListOfCancelledCheques.aspx?MnuCode=010626")
    dates = {"fromDate$dateInput": "2026-01-01", "ToDate$dateInput": "2026-12-31"}
    text = printed(admin, click(admin, page, "btnPdf", **dict(dates, **{"ChartOfAccountCheckListFrom$TextBox1": "02-00", "ChartOfAccountCheckListTo$TextBox1": "02-00"})))
    assert "ListOfCancelledCheques" in text and "RptCancelledCheq" in text
    rows = re.findall(r"0200\s+Cheque Bank\s+CP\s+\d+\s+(\d+)\s+\S+\s+0500\s+Office Rent\s+Office Rent\s+([\d.]+)\s+Cancelled", text)
    assert ("6102", "650.0000") in rows and "6101" not in [number for number, _ in rows]
    page = click(admin, page, "btnPdf", **dates)
    assert message(page) == "You have specified an invalid 'From' bank code" and "showAlert(" not in page.text


def test_cancelled_supplier_cheques_lists_the_payments_not_in_force(admin, cheque_setup):
    sql("DELETE FROM AP_PAYMENTMST WHERE PAY_NO IN ('P-91', 'P-92')")
    sql("INSERT INTO AP_PAYMENTMST (PAY_COCODE, PAY_SITECODE, PAY_YEAR, PAY_NO, PAY_DT, PAY_SUPPCODE, PAY_CHEQUEAMT, PAY_CHQNO, PAY_BNKACC, PAY_STATUS) VALUES "
        "('0001', '0001', '2026', 'P-91', '2026-07-10', '0501', 300, '7701', '0200', 'C'), ('0001', '0001', '2026', 'P-92', '2026-07-11', '0501', 400, '7702', '0200', '1')")
    try:
        page = admin.get("AP/ListOfCancelledCheques.aspx?MnuCode=020507")
        values = {"frmBankChekList$TextBox1": "02-00", "toBankChekList$TextBox1": "02-00", "fromDate$dateInput": "2026-01-01", "toDate$dateInput": "2026-12-31"}
        text = printed(admin, click(admin, page, "btnPdf", **values))
        assert "rptListOfCancelledCheques" in text and "AP_PAYMENTMST" in text
        assert re.findall(r"(P-\d+)\s+\S+\s+0200\s+Cheque Bank\s+(\d+)\s+0501\s+([\d.]+)", text) == [("P-91", "7701", "300.0000")]
        # A supplier range leaves out the other suppliers' payments.
        page = admin.post(page, {page.name_of("rdoReport"): "1"}, target=page.name_of("rdoReport"))
        page = click(admin, page, "btnPdf", **dict(values, **{"frmSupplierChkList$TextBox1": "0599", "toSupplierChkList$TextBox1": "0599"}))
        assert message(page) == "No record found for the given criteria."
        page = click(admin, page, "btnPdf", **dict(values, **{"toBankChekList$TextBox1": ""}))
        assert message(page) == "You have selected an invalid Bank code" and "showAlert(" not in page.text
    finally:
        sql("DELETE FROM AP_PAYMENTMST WHERE PAY_NO IN ('P-91', 'P-92')")
