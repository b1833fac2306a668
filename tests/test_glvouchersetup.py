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


def report_key(page):
    """The report key the print button hands to showAlert."""
    m = re.search(r"showAlert\('([^']+)'\)", page.text)
    assert m, "no report was opened"
    return m.group(1)


def unique(prefix, width=4):
    return prefix + str(random.randint(0, 10 ** (width - len(prefix)) - 1)).zfill(width - len(prefix))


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
    assert sql("SELECT PSC_NAME, PSC_ACTIVE FROM GL_PAYSECTION WHERE PSC_CODE = '%s'" % codes[0]) == [["Section " + codes[0], "1"]]
    page = click(admin, page, "Top_New")
    page = click(admin, page, "Top_Save", txtCode=codes[0], txtSection="Again", txtDescription="x",
                 txtPaymentSectionCode="1", txtNature="x")
    assert message(page) == "Cannot save duplicate records, try save again"
    page = admin.get("GL/IPaymentSection.aspx?MnuCode=010124")
    page = click(admin, page, "Top_New")
    page = click(admin, page, "Top_Save", txtCode=unique("R"), txtSection="", txtDescription="x",
                 txtPaymentSectionCode="1", txtNature="x")
    assert message(page) == "Section cannot be empty"
    report_key(click(admin, page, "btnPdf"))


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
    report_key(click(admin, page, "btnPdf"))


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
    page = admin.post(page, {page.name_of("FromDate$dateInput"): "%d/03/%d" % (month, year),
                             page.name_of("ToDate$dateInput"): "%d/05/%d" % (month, year)}, button=page.name_of("Insert"))
    page = click(admin, page, "Top_Save")
    assert message(page) == "Saved"
    dates = "CD_DATE BETWEEN '%d-%d-03' AND '%d-%d-05'" % (year, month, year, month)
    assert sql("SELECT COUNT(*) FROM GL_CLOSEDDT WHERE " + dates) == [["3"]]
    page = click(admin, page, "Top_Edit")
    pickers = [(name, value) for name, _, value, _ in page.fields if name.endswith("$Datepicker$dateInput")]
    index = [value for _, value in pickers].index("%02d/03/%d" % (month, year))
    lock = pickers[index][0].replace("$Datepicker$dateInput", "$CBLock")
    page = admin.post(page, {lock: "on"}, target=lock)
    page = click(admin, page, "Top_Save")
    assert sql("SELECT CD_LOCK FROM GL_CLOSEDDT WHERE CD_DATE = '%d-%d-03'" % (year, month)) == [["1"]]
    grid = page.name_of("CloseDateGrid")
    admin.post(page, {grid: str(index)}, button=page.name_of("Top_Delete"))
    assert sql("SELECT COUNT(*) FROM GL_CLOSEDDT WHERE CD_DATE = '%d-%d-03'" % (year, month)) == [["1"]]
    report_key(click(admin, page, "Print"))
