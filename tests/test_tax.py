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
