"""Starting the program: the licence gate of Login, sign-in behind it, the module pages and
the account-code helpers."""
import os
import re
import subprocess

import pytest

from helpers import Browser, sign_in

EXPIRY_POPUP = re.compile(r"xpireypopup\('[^']*'\);")


def sql(query):
    """The first row of a query on the program's database, as strings."""
    out = subprocess.run(["mysql", "-h", "127.0.0.1", "-u", "alrorex", "-palrorex", "alrorex",
                          "-N", "-B", "-e", query], capture_output=True, text=True, check=True).stdout
    return out.splitlines()[0].split("\t")


@pytest.fixture(scope="module")
def admin():
    browser = Browser()
    page = sign_in(browser, "admin", "admin123")
    assert page.status == 200
    assert page.url.endswith("/ISHerp_GL.aspx"), page.url
    return browser, page


def test_login_refused_without_licence_key():
    browser = Browser()
    page = browser.get("Login.aspx")
    assert page.status == 200
    assert EXPIRY_POPUP.search(page.text)

    page = sign_in(browser, "admin", "admin123", past_licence_check=False)
    assert page.status == 200
    assert page.url.endswith("/Login.aspx")
    assert EXPIRY_POPUP.search(page.text)

    page = browser.get("ISHerp_GL.aspx")
    assert page.url.endswith("/Login.aspx")


def test_wrong_password_refused():
    browser = Browser()
    page = sign_in(browser, "admin", "wrong-password")
    assert page.url.endswith("/Login.aspx")
    assert "Invalid Login ID or Password." in page.text
    assert browser.get("ISHerp_GL.aspx").url.endswith("/Login.aspx")


def test_gl_shows_company_year_and_menus(admin):
    _, page = admin
    co_code, year = sql("SELECT USR_CRNT_CO_CODE, USR_CRNT_YEAR FROM GI_USERS WHERE USR_ID = 'admin'")
    company = sql("SELECT CI_NAME FROM GL_COINFO WHERE CI_CODE = '%s'" % co_code)[0]
    assert company in page.text
    assert year[:4] in page.text
    menus = page.visible_menus()
    assert {"010101", "010102"} <= menus, sorted(menus)
    assert re.search(r'href="[^"]*MnuCode=\d{6}', page.text)


@pytest.mark.parametrize("module", ["ISHerp_AP.aspx", "ISHerp_AR.aspx"])
def test_module_pages_open_with_menus(admin, module):
    browser, _ = admin
    page = browser.get(module)
    assert page.status == 200
    assert page.url.endswith("/" + module), page.url
    assert page.visible_menus()


@pytest.mark.parametrize("code, level, widths, mask, raw", [
    ("01", 1, "2,2,3", "01", "01"),
    ("0102", 2, "2,2,3", "01-02", "0102"),
    ("0102003", 3, "2,2,3", "01-02-003", "0102003"),
    ("01-02-003", 3, "2,2,3", "01-02-003", "0102003"),
    ("1020030004", 4, "1,2,3,4", "1-02-003-0004", "1020030004"),
])
def test_account_code_mask_and_raw_code(code, level, widths, mask, raw):
    out = subprocess.run(["mono", os.environ["UTILITIES_CHECK"], code, str(level), widths],
                         capture_output=True, text=True, check=True).stdout.splitlines()
    assert out == [mask, raw]
