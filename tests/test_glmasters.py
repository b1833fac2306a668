"""More GL setup: analysis codes 1-4 (named and switched by the parameters) with their pick list,
designations, cities, parties and foreign-currency rate types."""
import random
import re
import string
import subprocess
import time

import pytest

from helpers import Browser, sign_in


def sql(query):
    """The rows of a query on the program's database, each a list of strings."""
    out = subprocess.run(["mysql", "-h", "127.0.0.1", "-u", "alrorex", "-palrorex", "alrorex",
                          "-N", "-B", "-e", query], capture_output=True, text=True, check=True).stdout
    return [line.split("\t") for line in out.splitlines()]


def unique(n=4):
    return "".join(random.choice(string.ascii_uppercase) for _ in range(n))


def message(page):
    m = re.search(r'id="[^"]*_lblMessage"[^>]*>([^<]*)<', page.text)
    return m.group(1).strip() if m else ""


class Screen:
    """A signed-in browser on one screen: clicks its buttons with field values by control ID."""

    def __init__(self, browser, url):
        self.browser = browser
        self.page = browser.get(url)
        assert self.page.status == 200, self.page.text[:500]

    def click(self, control_id, **values):
        fields = {self.page.name_of(k): v for k, v in values.items()}
        self.page = self.browser.post(self.page, fields, button=self.page.name_of(control_id))
        return message(self.page)


@pytest.fixture(scope="module")
def admin():
    for _ in range(3):
        browser = Browser()
        page = sign_in(browser, "admin", "admin123")
        if page.url.endswith("/ISHerp_GL.aspx"):
            browser.menu = page
            return browser
        time.sleep(5)
    pytest.fail("sign-in failed")


def report_of(screen):
    """The report page the print opened in the viewer."""
    key = re.search(r"showAlert\('([^']*)'\)", screen.page.text).group(1)
    return screen.browser.get("ReportViewer.aspx?key=" + key).text


# 20. Analysis codes 1-4

def test_analysis_codes_added_checked_edited_printed_and_deleted(admin):
    assert {"010116", "010117", "010118", "010119"} <= admin.menu.visible_menus()
    assert 'href="GL/Analysis1.aspx?MnuCode=010116"' in admin.menu.text
    code = unique()
    s = Screen(admin, "GL/Analysis1.aspx?MnuCode=010116")
    s.click("Top_New")
    assert s.click("Top_Save", analys1_code=code, analys1_desc="Donor " + code) == "Analysis 1 Added Successfully"
    s.click("Top_New")
    assert s.click("Top_Save", analys1_code=code, analys1_desc="Again") == "Can not add duplicate records"
    s.click("Top_New")
    assert s.click("Top_Save", analys1_code=code[:2], analys1_desc="Short") == "Code length must be equal to 4"
    s.click("Top_New")
    assert s.click("Top_Save", analys1_code=unique(), analys1_desc=" ") == "Description Cannot Be Empty"
    s.click("Top_Undo")
    s.click("Top_Edit", analysis1_code=code)
    assert s.click("Top_Save", analys1_desc="Changed " + code) == "Analysis 1 Updated Successfully"
    assert sql("SELECT AN1_DESC, AN1_ACTIVE_TAG FROM GL_ANALYSIS1 WHERE AN1_CODE = '%s'" % code) == [["Changed " + code, "1"]]
    s.click("Preview")
    assert "Changed " + code in report_of(s)
    s.click("Top_Delete", analysis1_code=code)
    assert s.click("Top_Delete_Yes", analysis1_code=code) == "Analysis 1 Deleted Successfully"
    assert sql("SELECT COUNT(*) FROM GL_ANALYSIS1 WHERE AN1_CODE = '%s'" % code) == [["0"]]

    for n, menu in ((2, "010117"), (3, "010118"), (4, "010119")):
        s = Screen(admin, "GL/Analysis%d.aspx?MnuCode=%s" % (n, menu))
        code = unique()
        s.click("Top_New")
        assert s.click("Top_Save", **{"analys%d_code" % n: code, "analys%d_desc" % n: "Code " + code}).startswith("Analysis %d Added" % n)
        assert sql("SELECT AN%d_DESC FROM GL_ANALYSIS%d WHERE AN%d_CODE = '%s'" % (n, n, n, code)) == [["Code " + code]]
