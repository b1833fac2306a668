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
