"""More GL setup: analysis codes 1-4 (named and switched by the parameters) with their pick lists,
departments, designations, cities, parties, bank accounts, currencies with their period-wise and
date-wise rates (and the Excel import), and foreign-currency rate types."""
import html
import random
import re
import string
import subprocess
import time
import urllib.parse
import uuid

import pytest

from helpers import Browser, sign_in
from test_coa import xlsx


def sql(query):
    """The rows of a query on the program's database, each a list of strings."""
    out = subprocess.run(["mysql", "-h", "127.0.0.1", "-u", "alrorex", "-palrorex", "alrorex",
                          "-N", "-B", "-e", query], capture_output=True, text=True, check=True).stdout
    return [line.split("\t") for line in out.splitlines()]


def unique(n=4):
    return "".join(random.choice(string.ascii_uppercase) for _ in range(n))


def message(page):
    m = re.search(r'id="[^"]*_lblMessage"[^>]*>([^<]*)<', page.text)
    return html.unescape(m.group(1)).strip() if m else ""


class Screen:
    """A signed-in browser on one screen: clicks its buttons with field values by control ID."""

    def __init__(self, browser, url):
        self.browser = browser
        self.page = browser.get(url)
        assert self.page.status == 200, self.page.text[:500]

    def click(self, control_id, fields=None, **values):
        posted = {self.page.name_of(k): v for k, v in values.items()}
        posted.update(fields or {})
        self.page = self.browser.post(self.page, posted, button=self.page.name_of(control_id))
        return message(self.page)

    def row_click(self, grid_id, text):
        """Clicks the grid row showing text (a grid that posts back on row click)."""
        rows = re.findall(r'<tr[^>]*data-index="(\d+)"[^>]*>(.*?)</tr>', self.page.text, re.S)
        index = [i for i, r in rows if ">%s<" % text in r][0]
        grid = self.page.name_of(grid_id)
        self.page = self.browser.post(self.page, {"__EVENTTARGET": grid, "__EVENTARGUMENT": "RowClick:" + index, grid: index})

    def filter(self, grid_id, column, value):
        """Filters a grid column on a value; the rows left are numbered from 0 again."""
        box = self.page.name_of("%s$ctl00$Filter$FilterTextBox_%s" % (grid_id, column))
        self.page = self.browser.post(self.page, {box: value}, button=self.page.name_of("%s$ctl00$Filter$Filter_%s" % (grid_id, column)))

    def grid(self, grid_id, index):
        """The posted selection of a grid: its row index in the field named after the grid."""
        inner = [n for n, _, _, _ in self.page.fields if "$%s$" % grid_id in n][0]
        return {inner[:inner.index("$%s$" % grid_id) + len(grid_id) + 1]: index}

    def upload(self, button_id, file_id, data, filename="rates.xlsx"):
        """Posts the form with a file in its file box, as the Upload button does."""
        form = self.page.form_values()
        form[self.page.name_of(button_id)] = "Upload"
        boundary = "----glm" + uuid.uuid4().hex
        body = b"".join(('--%s\r\nContent-Disposition: form-data; name="%s"\r\n\r\n%s\r\n' % (boundary, k, v)).encode() for k, v in form.items())
        body += ('--%s\r\nContent-Disposition: form-data; name="%s"; filename="%s"\r\nContent-Type: application/octet-stream\r\n\r\n'
                 % (boundary, self.page.name_of(file_id), filename)).encode() + data + ("\r\n--%s--\r\n" % boundary).encode()
        self.page = self.browser.open(urllib.parse.urljoin(self.page.url, html.unescape(self.page.action)), body,
                                      {"Content-Type": "multipart/form-data; boundary=" + boundary})
        return message(self.page)

    def report(self):
        """The report the last print opened in the report viewer."""
        key = re.findall(r"showAlert\('([^']*)'\)", self.page.text)[-1]
        return self.browser.get("ReportViewer.aspx?key=" + key).text


def signed_in():
    for _ in range(3):
        browser = Browser()
        page = sign_in(browser, "admin", "admin123")
        if page.url.endswith("/ISHerp_GL.aspx"):
            browser.menu = page
            return browser
        time.sleep(5)
    pytest.fail("sign-in failed")


@pytest.fixture(scope="module")
def admin():
    return signed_in()


def detail_account():
    """A new bank account (account type 3) and a new cost centre, for the screens that link them."""
    while True:
        a, b, c = random.randint(10, 99), random.randint(10, 99), random.randint(100, 999)
        code = "%d%d%d" % (a, b, c)
        if not sql("SELECT 1 FROM GL_CHARTOFACC WHERE CA_ACC_CODE = '%s'" % code):
            break
    sql("INSERT INTO GL_CHARTOFACC (CA_CO_CODE, CA_SITE_CODE, CA_ACC_CODE, CA_ACC_CODE_MASK, CA_TITLE, CA_TYPE, CA_LVL, CA_ACCOUNT_TYPE, CA_ACTIVE_TAG) "
        "VALUES ('0001', '0001', '%s', '%d-%d-%d', 'Bank %s', '2', 3, '3', '1')" % (code, a, b, c, code))
    sql("INSERT IGNORE INTO GL_COSTCNTR (CC_CO_CODE, CC_SITE_CODE, CC_COSTCNTR_CODE, CC_COSTCNTR_CODE_MASK, CC_DESC, CC_LVL, CC_TYPE, CC_ACTIVE_TAG) "
        "VALUES ('0001', '0001', '%d%d', '%d-%d', 'Centre %d%d', 2, '2', '1')" % (a, c, a, c, a, c))
    return code, "%d-%d-%d" % (a, b, c), "%d-%d" % (a, c)


# 20. Analysis codes 1-4, their pick lists, and the parameters that name and switch them

def test_analysis_codes(admin):
    assert {"010116", "010117", "010118", "010119"} <= admin.menu.visible_menus()
    code = unique()
    s = Screen(admin, "GL/Analysis1.aspx?MnuCode=010116")
    s.click("Top_New")
    assert s.click("Top_Save", analys1_code=code, analys1_desc="Donor " + code) == "Analysis 1 Added Successfully"
    s.click("Top_New")
    assert s.click("Top_Save", analys1_code=code, analys1_desc="Again") == "Can not add duplicate records"
    # A refused entry stays open: it is corrected and saved again.
    assert s.click("Top_Save", analys1_code=code[:2], analys1_desc="Short") == "Code length must be equal to 4"
    assert s.click("Top_Save", analys1_code=unique(), analys1_desc=" ") == "Description Cannot Be Empty"
    s.click("Top_Undo")
    s.click("Top_Edit", analysis1_code=code)
    assert s.click("Top_Save", analys1_desc="Changed " + code) == "Analysis 1 Updated Successfully"
    assert sql("SELECT AN1_DESC, AN1_ACTIVE_TAG FROM GL_ANALYSIS1 WHERE AN1_CODE = '%s'" % code) == [["Changed " + code, "1"]]
    s.click("Preview")
    assert "Changed " + code in s.report()

    pick = admin.get("GL/Analysis1PickList.aspx?ana_grid=1&ana1_selectd_row=0")
    assert ">%s<" % code in pick.text and "Changed " + code in pick.text

    sql("INSERT INTO GL_VCHRDETAIL (VD_CO_CODE, VD_VCHR_NO, VD_ANALYSIS1) VALUES ('0001', 'T%s', '%s')" % (code, code))
    s.click("Top_Delete", analysis1_code=code)
    assert s.click("Top_Delete_Yes", analysis1_code=code) == "This analysis code can not be deleted"
    sql("DELETE FROM GL_VCHRDETAIL WHERE VD_VCHR_NO = 'T%s'" % code)
    s.click("Top_Delete", analysis1_code=code)
    assert s.click("Top_Delete_Yes", analysis1_code=code) == "Analysis 1 Deleted Successfully"
    assert sql("SELECT COUNT(*) FROM GL_ANALYSIS1 WHERE AN1_CODE = '%s'" % code) == [["0"]]

    for n, menu in ((2, "010117"), (3, "010118"), (4, "010119")):
        s = Screen(admin, "GL/Analysis%d.aspx?MnuCode=%s" % (n, menu))
        code = unique()
        s.click("Top_New")
        assert s.click("Top_Save", **{"analys%d_code" % n: code, "analys%d_desc" % n: "Code " + code}).startswith("Analysis %d Added" % n)
        assert sql("SELECT AN%d_DESC FROM GL_ANALYSIS%d WHERE AN%d_CODE = '%s'" % (n, n, n, code)) == [["Code " + code]]
        pick = admin.get("GL/Analysis%dPickList.aspx?ana_grid=1" % n) if n != 4 else None
        assert pick is None or ">%s<" % code in pick.text


def test_parameters_name_and_switch_the_analyses():
    name = "Donors " + unique()
    old = sql("SELECT PAR_ANALYSIS1, PAR_ISANALYSIS4 FROM GL_PARAMETERS")[0]
    sql("UPDATE GL_PARAMETERS SET PAR_ANALYSIS1 = '%s', PAR_ISANALYSIS4 = '0'" % name)
    try:
        menu = signed_in().menu
    finally:
        sql("UPDATE GL_PARAMETERS SET PAR_ANALYSIS1 = '%s', PAR_ISANALYSIS4 = '%s'" % tuple(old))
    assert name in menu.text
    shown = menu.visible_menus()
    assert "010116" in shown and "010119" not in shown


# 21. Departments

def test_departments(admin):
    _, account_mask, centre_mask = detail_account()
    s = Screen(admin, "GL/i-Department.aspx?MnuCode=010122")
    s.click("Top_New")
    links = {s.page.name_of("ddlAccountCode$TextBox1"): account_mask, s.page.name_of("ddlCostCenter$TextBox1"): centre_mask}
    assert s.click("Top_Save", links, txtDescription="") == "Department Cannot Be Empty"
    name = "Sales " + unique()
    assert s.click("Top_Save", links, txtDescription=name, chkActive="on") == "Department Added Successfully"
    code, acc, centre = sql("SELECT DEP_CODE, DEP_ACC_CODE, DEP_COSTCNTR_CODE FROM PKG_DEPARTMENT WHERE DEP_DESC = '%s'" % name)[0]
    assert acc == account_mask.replace("-", "") and centre == centre_mask.replace("-", "")
    s.click("Preview")
    assert name in s.report()
    s.click("Top_Delete", dept_code=code)
    assert s.click("Top_Delete_Yes", dept_code=code) == "Department Deleted Successfully"
    assert sql("SELECT COUNT(*) FROM PKG_DEPARTMENT WHERE DEP_CODE = '%s'" % code) == [["0"]]


# 22. Designations

def test_designations(admin):
    s = Screen(admin, "GL/Designation.aspx?MnuCode=010123")
    s.click("Top_New")
    assert s.click("Top_Save", dsg_desc=" ") == "Designation-Description Cannot Be Empty"
    names = ["Manager " + unique(), "Clerk " + unique()]
    for name in names:
        if name != names[0]:  # the refused entry stays open for the first
            s.click("Top_New")
        assert s.click("Top_Save", dsg_desc=name, dsg_actv="on") == "Designation Added Successfully"
    code = sql("SELECT DG_CODE FROM PR_DESIGNATION WHERE DG_DESC = '%s'" % names[0])[0][0]
    s.click("Top_Edit", desg_code=code)
    assert s.click("Top_Save", dsg_desc=names[0] + " II") == "Designation Updated Successfully"
    assert sql("SELECT DG_DESC FROM PR_DESIGNATION WHERE DG_CODE = '%s'" % code) == [[names[0] + " II"]]
    s.click("btnPdf")
    assert names[1] in s.report()
    s.click("Top_Delete", desg_code=code)
    assert s.click("Top_Delete_Yes", desg_code=code) == "Designation Deleted Successfully"

    export = s.browser.post(s.page, {s.page.name_of("Export") + ".x": "1", s.page.name_of("Export") + ".y": "1"}).text.splitlines()
    columns = export[0].split("\t")
    row = dict(zip(columns, [v for v in export[1].split("\t")]))
    imported = str(random.randint(5000, 9999))
    row.update(DG_CODE=imported, DG_DESC="Imported " + imported, DG_CREATEDWHEN="01/02/2026")
    text = "\r\n".join(["\t".join(columns), "\t".join(row[c] for c in columns)]) + "\r\n"
    s.page = admin.get("GL/Designation.aspx?MnuCode=010123")
    assert s.upload("UploadButton", "FileUploadControl", text.encode(), "designations.txt") == "Record Saved Successfully"
    assert sql("SELECT DG_DESC FROM PR_DESIGNATION WHERE DG_CODE = '%s'" % imported) == [["Imported " + imported]]
    sql("DELETE FROM PR_DESIGNATION WHERE DG_CODE = '%s'" % imported)


# 23-24. Cities and the parties in them

def test_cities_and_parties(admin):
    city = unique(5)
    s = Screen(admin, "GL/Cities.aspx?MnuCode=010108")
    s.click("Top_New")
    assert s.click("Top_Save", txtCode=city, txtDescription="City " + city, txtCountry="Pakistan") == "Please select Province"
    assert s.click("Top_Save", txtCode=city, txtDescription="City " + city, txtCountry="Pakistan", ddlProvince="Sindh", chkActive="on") == "Record Saved Successfully"
    s.click("Top_New")
    assert s.click("Top_Save", txtCode=city, txtDescription="Again", txtCountry="Pakistan", ddlProvince="Punjab") == "Code already exist. Please enter new code"
    assert sql("SELECT CC_CITY, CC_PROVINCE FROM GL_CITYCOUNTRY WHERE CC_CODE = '%s'" % city) == [["City " + city, "Sindh"]]
    s.click("btnPdf")
    assert "City " + city in s.report()

    party = unique(6)
    p = Screen(admin, "GL/Parties.aspx?MnuCode=010125")
    p.click("Top_New")
    fields = dict(txtCode=party, txtDescription="Party " + party, txtCityCode=city, txtAddress1="Street 1", ChkActive="on")
    assert p.click("Top_Save", txtCnic="", **fields) == "CNIC is required"
    assert p.click("Top_Save", txtCnic="42101-1234567-1", **fields) == "Record Saved Successfully"
    assert sql("SELECT PS_PARTY_DESC, PS_CITY, PS_CNIC FROM GL_PARTYSTP WHERE PS_PARTY_CODE = '%s'" % party) == [["Party " + party, city, "42101-1234567-1"]]
    p.click("btnPdf")
    assert "Party " + party in p.report()

    # An import of the party again (refused as a duplicate) and of two new ones, the last with
    # no address or phone.
    export = admin.post(p.page, {p.page.name_of("Export") + ".x": "1", p.page.name_of("Export") + ".y": "1"}).text.splitlines()
    columns = export[0].split("\t")
    row = [dict(zip(columns, line.split("\t"))) for line in export[1:] if "\t%s\t" % party in line][0]
    row.update(PS_CREATEDWHEN="01/02/2026", PS_MODIFIEDWHEN="01/02/2026")
    new = [unique(6), unique(6)]
    rows = [row, dict(row, PS_PARTY_CODE=new[0], PS_ADDRESS1="Street 2", PS_PHONE1="021-111"), dict(row, PS_PARTY_CODE=new[1], PS_ADDRESS1="", PS_PHONE1="")]
    text = "\r\n".join("\t".join(r[c] for c in columns) for r in [dict(zip(columns, columns))] + rows) + "\r\n"
    assert p.upload("UploadButton", "FileUploadControl", text.encode(), "parties.txt") == "Import Fail"
    assert sql("SELECT PS_PARTY_CODE, COALESCE(PS_ADDRESS1, ''), COALESCE(PS_PHONE1, '') FROM GL_PARTYSTP WHERE PS_PARTY_CODE IN ('%s', '%s') ORDER BY PS_ADDRESS1 DESC"
               % tuple(new)) == [[new[0], "Street 2", "021-111"], [new[1], "", ""]]
    sql("DELETE FROM GL_PARTYSTP WHERE PS_PARTY_CODE IN ('%s', '%s')" % tuple(new))

    s.page = admin.get("GL/Cities.aspx?MnuCode=010108")
    s.filter("RadGrid1", "CC_CODE", city)
    s.click("Top_Edit", s.grid("RadGrid1", "0"), CodeValue=city)
    s.click("Top_Undo", s.grid("RadGrid1", "0"), CodeValue=city)
    s.click("Top_Delete")
    assert s.click("Top_Delete_Yes") == "This record is refrenced by another table. It can not be deleted."
    p.click("Top_Delete", CodeValue=party)
    assert p.click("Top_Delete_Yes", CodeValue=party) == "Record Deleted Successfully"
    assert sql("SELECT COUNT(*) FROM GL_PARTYSTP WHERE PS_PARTY_CODE = '%s'" % party) == [["0"]]


def test_city_with_a_long_description_is_edited(admin):
    city = unique(5)
    name = "City with a longer description " + city
    s = Screen(admin, "GL/Cities.aspx?MnuCode=010108")
    s.click("Top_New")
    try:
        assert s.click("Top_Save", txtCode=city, txtDescription=name, txtCountry="Pakistan", ddlProvince="Sindh", chkActive="on") == "Record Saved Successfully"
        s.page = admin.get("GL/Cities.aspx?MnuCode=010108")
        s.filter("RadGrid1", "CC_CODE", city)
        s.click("Top_Edit", s.grid("RadGrid1", "0"), CodeValue=city)
        assert s.click("Top_Save", txtDescription=name + " Town") == "Records Updated Successfully"
        assert sql("SELECT CC_CITY FROM GL_CITYCOUNTRY WHERE CC_CODE = '%s'" % city) == [[name + " Town"]]
    finally:
        sql("DELETE FROM GL_CITYCOUNTRY WHERE CC_CODE = '%s'" % city)


# 25. Bank accounts

def test_bank_accounts(admin):
    code, mask, _ = detail_account()
    s = Screen(admin, "GL/IBankAccounts.aspx?MnuCode=010109")
    rows = re.findall(r'<tr[^>]*data-index="(\d+)"[^>]*>(.*?)</tr>', s.page.text, re.S)
    index = [i for i, r in rows if ">%s<" % mask in r][0]
    s.click("Top_Edit", Bnk_Accounts=index)
    assert s.click("Top_Save", bnk_name="Habib Bank", bnk_accno="0042-" + code, bnk_lst_chq="1000", bnk_prnt_frmt="Format2") == "Bank-Account Updated Successfully"
    assert sql("SELECT BA_NAME, BA_BANK_ACC_NO, BA_DW_NAME FROM GL_BANKACC WHERE BA_GL_BANK_CODE = '%s'" % code) == [["Habib Bank", "0042-" + code, "Format2"]]
    s.click("btnPdf")
    assert "0042-" + code in s.report()


def test_bank_accounts_undo_shows_the_stored_values_again(admin):
    _, mask, _ = detail_account()
    s = Screen(admin, "GL/IBankAccounts.aspx?MnuCode=010109")
    rows = re.findall(r'<tr[^>]*data-index="(\d+)"[^>]*>(.*?)</tr>', s.page.text, re.S)
    index = [i for i, r in rows if ">%s<" % mask in r][0]
    s.click("Top_Edit", Bnk_Accounts=index)
    s.click("Top_Undo", bnk_name="Unsaved Bank")
    assert [v for n, _, v, _ in s.page.fields if n.endswith("bnk_name")] == [""]


# 26. Currencies with their period-wise and date-wise rates

def test_currencies_and_exchange_rates(admin):
    used = {int(float(r[0])) for r in sql("SELECT CR_REP_CURRNO FROM GL_CURRRATE WHERE CR_REP_CURRNO IS NOT NULL")}
    free = [n for n in range(1, 6) if n not in used]
    if not free or not used:
        pytest.skip("needs one currency and a free reporting-currency number")
    # The rate type sorts first, so the rate-type list starts on it: choosing another one would
    # post back and reload the date-wise rates.
    rate_type = "0" + unique(3)
    sql("INSERT INTO GL_FC_RATE_TYPE (FCT_CO_CODE, FCT_SITE_CODE, FCT_CODE, FCT_DESC) VALUES ('0001', '0001', '%s', 'Rate %s')" % (rate_type, rate_type))
    code = unique(3)
    try:
        s = Screen(admin, "GL/ForeginCurrencyRate.aspx?MnuCode=010111")
        fields = dict(Txt_Code=code, Txt_description="Currency " + code, Txt_FRAC_NAME="Cent", Txt_CR_SYMBOL="$")
        s.click("Top_New")
        assert s.click("Top_Save", Num_REP_CURRNO=str(min(used)), **fields) == "You have specified duplicate Rep Currency number"
        s.click("Top_Undo")
        s.click("Top_New")
        assert s.click("Top_Save", Num_REP_CURRNO=str(free[0]), **fields) == "Record Saved Successfully"
        assert sql("SELECT CR_TITLE, CR_REP_CURRNO FROM GL_CURRRATE WHERE CR_CODE = '%s'" % code) == [["Currency " + code, str(free[0])]]

        s.page = admin.get("GL/ForeginCurrencyRate.aspx?MnuCode=010111")
        s.row_click("RadGrid1", code)
        s.click("Top_Edit")
        rates = {n: "280.500000" for n, _, _, _ in s.page.fields if "RadGridCtype" in n and n.endswith("TXT_CURR1")}
        s.click("Top_Save", rates, ddlForeignCurr=rate_type)
        assert sql("SELECT COUNT(*), MIN(CP_EXCH_RATEREP1) FROM GL_CURRPERIODWISE WHERE CP_CURR_CODE = '%s'" % code) == [["12", "280.500000"]]

        # an edit to another currency's reporting number is refused
        s.page = admin.get("GL/ForeginCurrencyRate.aspx?MnuCode=010111")
        s.row_click("RadGrid1", code)
        s.click("Top_Edit")
        assert s.click("Top_Save", Num_REP_CURRNO=str(min(used)), ddlForeignCurr=rate_type) == "You have specified duplicate Rep Currency number"
        assert sql("SELECT CR_REP_CURRNO FROM GL_CURRRATE WHERE CR_CODE = '%s'" % code) == [[str(free[0])]]

        s.page = admin.get("GL/ForeginCurrencyRate.aspx?MnuCode=010111")
        s.row_click("RadGrid1", code)
        s.click("Top_Edit")
        year = sql("SELECT USR_CRNT_YEAR FROM GI_USERS WHERE USR_ID = 'admin'")[0][0]
        book = xlsx([["Date", "R1", "R2", "R3", "R4", "R5"], [year + "-07-01", "281.25", "1", "0", "0", "0"], [year + "-07-15", "282.5", "1", "0", "0", "0"]])
        s.upload("btnUpload", "FileUpload1", book)
        s.click("Top_Save", ddlForeignCurr=rate_type)
        assert sql("SELECT DATE(CD_DATE), CD_EXCH_RATEREP1 FROM GL_CURRDATEWISE WHERE CD_CURR_CODE = '%s' AND CD_FC_RATE_TYPE = '%s' ORDER BY CD_DATE"
                   % (code, rate_type)) == [[year + "-07-01", "281.250000"], [year + "-07-15", "282.500000"]]

        s.page = admin.get("GL/ForeginCurrencyRate.aspx?MnuCode=010111")
        s.click("btnokPdf", **{"ForeignCurrencyRate$rdbPrint": "2", "ForeignCurrencyRate$ddlFrCr1": code, "ForeignCurrencyRate$ddlToCr1": code})
        assert "282.500000" in s.report()
    finally:
        for table, column in (("GL_CURRDATEWISE", "CD_CURR_CODE"), ("GL_CURRPERIODWISE", "CP_CURR_CODE"), ("GL_CURRRATE", "CR_CODE")):
            sql("DELETE FROM %s WHERE %s = '%s'" % (table, column, code))
        sql("DELETE FROM GL_FC_RATE_TYPE WHERE FCT_CODE = '%s'" % rate_type)


# 27. Foreign-currency rate types

def test_rate_types(admin):
    code = unique()
    s = Screen(admin, "GL/IForeignCurrency.aspx?MnuCode=010112")
    s.click("Top_New")
    assert s.click("Top_Save", Txt_Code=code, Txt_description="") == "Please enter description."
    assert s.click("Top_Save", Txt_Code=code, Txt_description="Buying " + code) == "Record Saved Successfully"
    s.click("Top_New")
    assert s.click("Top_Save", Txt_Code=code, Txt_description="Again") == "Please Select a different code."
    assert sql("SELECT FCT_DESC FROM GL_FC_RATE_TYPE WHERE FCT_CODE = '%s'" % code) == [["Buying " + code]]
    s.click("btnPdf")
    assert "Buying " + code in s.report()
    sql("INSERT INTO GL_CURRDATEWISE (CD_CO_CODE, CD_CURR_CODE, CD_FC_RATE_TYPE, CD_DATE) VALUES ('0001', 'T%s', '%s', NOW())" % (code, code))
    s.page = admin.get("GL/IForeignCurrency.aspx?MnuCode=010112")
    shown = {n.rsplit("$", 1)[-1]: v for n, _, v, _ in s.page.fields}
    assert sql("SELECT FCT_DESC FROM GL_FC_RATE_TYPE WHERE FCT_CODE = '%s'" % shown["Txt_Code"]) == [[shown["Txt_description"]]], message(s.page)
    s.filter("RadGrid1", "FCT_CODE", code)
    s.click("Top_Delete", s.grid("RadGrid1", "0"))
    assert s.click("Top_Delete_Yes", s.grid("RadGrid1", "0")) == "This record can not be deleted."
    sql("DELETE FROM GL_CURRDATEWISE WHERE CD_CURR_CODE = 'T%s'" % code)
    s.click("Top_Delete", s.grid("RadGrid1", "0"))
    assert s.click("Top_Delete_Yes", s.grid("RadGrid1", "0")) == "Record Deleted Successfully"
    assert sql("SELECT COUNT(*) FROM GL_FC_RATE_TYPE WHERE FCT_CODE = '%s'" % code) == [["0"]]


def test_cost_centre_pick_list_filter_matching_nothing_lists_nothing(admin):
    detail_account()
    # a type (group or detail) that has centres but none of them inactive
    kind = {"1": "rdoGroup", "2": "rdoDetail"}[sql("SELECT CC_TYPE FROM GL_COSTCNTR WHERE CC_CO_CODE = '0001' AND CC_TYPE IN ('1', '2') "
                                                   "GROUP BY CC_TYPE HAVING MIN(CC_ACTIVE_TAG) = '1'")[0][0]]
    pick = admin.get("GL/CostCenterPickList.aspx?cc_grid=1&cc_selectd_row=0")
    pick = admin.post(pick, {"type": kind}, target=kind)
    assert pick.status == 200 and 'data-index="0"' in pick.text
    pick = admin.post(pick, {"active": "rdo_inactv"}, target="rdo_inactv")
    assert pick.status == 200 and 'data-index="0"' not in pick.text


def test_account_cost_centre_and_secondary_pick_lists_list_their_codes(admin):
    code, masked, centre = detail_account()
    pick = admin.get("GL/ChartOfAccountPickList.aspx?coa_grid=1&coa_selectd_row=0")
    pick = admin.post(pick, {pick.name_of("FilterTextBox_CA_TITLE"): "Bank " + code}, button=pick.name_of("Filter_CA_TITLE"))
    assert ">%s<" % masked in pick.text and "Bank " + code in pick.text

    pick = admin.get("GL/CostCenterPickList.aspx?cc_grid=1&cc_selectd_row=0")
    pick = admin.post(pick, {pick.name_of("FilterTextBox_CC_DESC"): "Centre " + centre.replace("-", "")},
                      button=pick.name_of("Filter_CC_DESC"))
    assert ">%s<" % centre in pick.text

    sec = "P" + unique(6)
    sql("INSERT INTO GL_SECDETAIL (SD_CO_CODE, SD_SITE_CODE, SD_SECCOA_CODE, SD_SECACC_CODE, SD_TITLE, SD_LVL, SD_TYPE) "
        "VALUES ('0001', '0001', '%s', '01', 'Segment %s', 1, '1'), ('0001', '0001', '%s', '0101', 'Part %s', 2, '2'), "
        "('0001', '0001', 'Q%s', '01', 'Only Q%s', 1, '1')" % (sec, sec, sec, sec, sec[1:], sec[1:]))
    try:
        pick = admin.get("GL/ISecCOA_PickList.aspx?SelCOA_CODE=" + sec)
        assert ">01<" in pick.text and "Segment " + sec in pick.text
        # the Detail choice lists the detail codes alone
        radio = pick.name_of("type")
        pick = admin.post(pick, {radio: "rdoDetail"}, target=radio.replace("type", "rdoDetail"))
        assert pick.status == 200 and "Part " + sec in pick.text and "Segment " + sec not in pick.text
        # a choice that matches nothing leaves the list empty
        pick = admin.get("GL/ISecCOA_PickList.aspx?SelCOA_CODE=Q" + sec[1:])
        assert "Only Q" + sec[1:] in pick.text
        pick = admin.post(pick, {radio: "rdoDetail"}, target=radio.replace("type", "rdoDetail"))
        assert pick.status == 200 and "Only Q" + sec[1:] not in pick.text
    finally:
        sql("DELETE FROM GL_SECDETAIL WHERE SD_SECCOA_CODE IN ('%s', 'Q%s')" % (sec, sec[1:]))
