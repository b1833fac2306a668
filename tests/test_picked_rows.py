"""A row picked in a list is the row the screen acts on: with two or more rows listed, a later
row is clicked (the grid's own row-click script run as the browser runs it: the selection field
and the hidden fields it fills) and Edit, Delete or Print then works on that row."""
import html
import random
import re
import string
import subprocess
import time
import urllib.parse

import pytest

from helpers import Browser, sign_in


def sql(query):
    """The rows of a query on the program's database, each a list of strings."""
    out = subprocess.run(["mysql", "-h", "127.0.0.1", "-u", "alrorex", "-palrorex", "alrorex",
                          "-N", "-B", "-e", query], capture_output=True, text=True, check=True).stdout
    return [line.split("\t") for line in out.splitlines()]


def unique(n=5):
    return "".join(random.choice(string.ascii_uppercase) for _ in range(n))


def message(page):
    m = re.search(r'id="[^"]*_(?:lblMessage|lblmessage)"[^>]*>([^<]*)<', page.text)
    return html.unescape(m.group(1)).strip() if m else ""


def cell_text(td):
    return html.unescape(re.sub(r"<[^>]+>", "", td)).replace("\xa0", " ").strip()


class Screen:
    """A signed-in browser on one screen. A row click fills what the grid's script fills; those
    values go with the next post, as the browser sends them."""

    def __init__(self, browser, url):
        self.browser = browser
        self.page = browser.get(url)
        assert self.page.status == 200, self.page.text[:500]
        self.filled = {}

    def name_by_id(self, client_id):
        for tag in re.findall(r"<(?:input|select|textarea)\s[^>]*>", self.page.text):
            if 'id="%s"' % client_id in tag:
                return html.unescape(re.search(r'name="([^"]*)"', tag).group(1))
        raise KeyError(client_id)

    def rows(self, grid_id):
        """The grid's data rows: (tr attributes, [cell texts]) in page order."""
        client_id = self.grid_client_id(grid_id)
        rows = re.findall(r'<tr([^>]*data-index="\d+"[^>]*)>(.*?)</tr>', self.page.text[self.page.text.index('id="%s"' % client_id):], re.S)
        return [(attrs, [cell_text(td) for td in re.findall(r"<td[^>]*>(.*?)</td>", body, re.S)])
                for attrs, body in rows if "'%s_sel'" % client_id in html.unescape(attrs)]

    def grid_client_id(self, grid_id):
        ids = re.findall(r'<div[^>]*id="([^"]*_%s|%s)"' % (grid_id, grid_id), self.page.text)
        return ids[0]

    def pick(self, grid_id, text):
        """Clicks the first row of the grid showing text in one of its cells."""
        attrs, cells = [(a, c) for a, c in self.rows(grid_id) if text in c][0]
        onclick = html.unescape(re.search(r'onclick="([^"]*)"', attrs).group(1))
        m = re.match(r"RadGrid_RowClick\(event,this,'([^']*)',(\d+),(true|false),(true|false),'([^']*)',(.*)\);$", onclick)
        selection, index, select, _, script, postback = m.groups()
        if select == "true":
            self.filled[self.name_by_id(selection)] = index
        if script:
            body = re.search(r"function %s\(row, args\) \{(.*?)\}" % script, self.page.text, re.S).group(1)
            # A value is a quoted text or a cell; a cell counted from the end is written
            # "cells.length - k" or "n - k". A script that reads a cell the row does not have
            # stops there, as it does in the browser.
            for target, expr in re.findall(r"getElementById\('([^']*)'\)\.value = ([^;]*);", body):
                at = re.search(r"cells\[(?:(?:cells\.length|n) - )?(\d+)\]", expr)
                if at is None:
                    self.filled[self.name_by_id(target)] = re.match(r"'([^']*)'$", expr).group(1)
                    continue
                at = int(at.group(1)) if "-" not in at.group(0) else len(cells) - int(at.group(1))
                self.filled[self.name_by_id(target)] = cells[at]
        if postback != "null":
            target = re.search(r"__doPostBack\('([^']*)','([^']*)'\)", postback)
            self.post({"__EVENTTARGET": target.group(1), "__EVENTARGUMENT": target.group(2)})

    def post(self, values, button=None):
        form = dict(self.filled)
        form.update(values)
        self.filled = {}
        self.page = self.browser.post(self.page, form, button=button)
        return message(self.page)

    def click(self, control_id, **values):
        return self.post({self.page.name_of(k): v for k, v in values.items()}, self.page.name_of(control_id))

    def filter(self, grid_id, column, value):
        box = self.page.name_of("%s$ctl00$Filter$FilterTextBox_%s" % (grid_id, column))
        self.post({box: value}, self.page.name_of("%s$ctl00$Filter$Filter_%s" % (grid_id, column)))

    def field(self, control_id):
        name = self.page.name_of(control_id)
        return [v for n, _, v, _ in self.page.fields if n == name][0]

    def report(self):
        key = re.findall(r"showAlert\('([^']*)'\)", self.page.text)[-1]
        return self.browser.get("ReportViewer.aspx?key=" + urllib.parse.quote(key)).text


@pytest.fixture(scope="module")
def admin():
    for _ in range(3):
        browser = Browser()
        page = sign_in(browser, "admin", "admin123")
        if page.url.endswith("/ISHerp_GL.aspx"):
            return browser
        time.sleep(5)
    pytest.fail("sign-in failed")


def two(prefix):
    return prefix + "A", prefix + "B"


# GL masters: the row script keeps the picked row's code for Edit and Delete.

def test_parties_edit_the_picked_party(admin):
    a, b = two(unique(4))
    for code in (a, b):
        sql("INSERT INTO GL_PARTYSTP (PS_CO_CODE, PS_SITE_CODE, PS_PARTY_CODE, PS_PARTY_DESC, PS_CNIC, PS_CITY, PS_ACTIVE) "
            "VALUES ('0001', '0001', '%s', 'Party %s', '42101-%s', 'KHI', '1')" % (code, code, code))
    try:
        s = Screen(admin, "GL/Parties.aspx?MnuCode=010125")
        s.filter("RadGrid1", "PS_PARTY_CODE", a[:-1])
        s.pick("RadGrid1", b)
        s.click("Top_Edit")
        assert s.field("txtDescription") == "Party " + b
        assert s.click("Top_Save", txtDescription="Changed " + b) == "Record Updated Successfully"
        assert sql("SELECT PS_PARTY_CODE, PS_PARTY_DESC FROM GL_PARTYSTP WHERE PS_PARTY_CODE IN ('%s', '%s') ORDER BY 1" % (a, b)) == \
            [[a, "Party " + a], [b, "Changed " + b]]
        # New with the picked party's code adds nothing over it.
        s.pick("RadGrid1", b)
        s.click("Top_New")
        assert s.click("Top_Save", txtCode=b, txtDescription="New " + b, txtCnic="42101-1111111-1", txtCityCode="KHI") != "Record Updated Successfully"
        assert sql("SELECT PS_PARTY_DESC FROM GL_PARTYSTP WHERE PS_PARTY_CODE = '%s'" % b) == [["Changed " + b]]
    finally:
        sql("DELETE FROM GL_PARTYSTP WHERE PS_PARTY_CODE IN ('%s', '%s')" % (a, b))


def test_cities_edit_and_delete_the_picked_city(admin):
    a, b = two(unique(4))
    for code in (a, b):
        sql("INSERT INTO GL_CITYCOUNTRY (CC_CO_CODE, CC_CODE, CC_CITY, CC_COUNTRY, CC_PROVINCE, CC_ACTIVE) "
            "VALUES ('0001', '%s', 'City %s', 'Pakistan', 'Sindh', '1')" % (code, code))
    try:
        s = Screen(admin, "GL/Cities.aspx?MnuCode=010108")
        s.filter("RadGrid1", "CC_CODE", a[:-1])
        s.pick("RadGrid1", b)
        s.click("Top_Edit")
        assert s.field("txtDescription") == "City " + b
        assert s.click("Top_Save", txtDescription="Changed " + b, txtCountry="Pakistan") == "Records Updated Successfully"
        assert sql("SELECT CC_CITY FROM GL_CITYCOUNTRY WHERE CC_CODE IN ('%s', '%s') ORDER BY CC_CODE" % (a, b)) == [["City " + a], ["Changed " + b]]
        s = Screen(admin, "GL/Cities.aspx?MnuCode=010108")
        s.filter("RadGrid1", "CC_CODE", a[:-1])
        s.pick("RadGrid1", b)
        s.click("Top_Delete")
        assert s.click("Top_Delete_Yes") == "Record Deleted Successfully"
        assert sql("SELECT CC_CODE FROM GL_CITYCOUNTRY WHERE CC_CODE IN ('%s', '%s')" % (a, b)) == [[a]]
    finally:
        sql("DELETE FROM GL_CITYCOUNTRY WHERE CC_CODE IN ('%s', '%s')" % (a, b))


def test_payment_sections_edit_and_delete_the_picked_section(admin):
    a, b = two(unique(3))
    for code in (a, b):
        sql("INSERT INTO GL_PAYSECTION (PSC_CO_CODE, PSC_SITE_CODE, PSC_CODE, PSC_NAME, PSC_DESCRIPTION, PSC_PAY_SECTION, PSC_PAY_NATURE, PSC_ACTIVE) "
            "VALUES ('0001', '0001', '%s', 'Section %s', 'Tax on goods', '153(1)', 'Goods', '1')" % (code, code))
    try:
        s = Screen(admin, "GL/IPaymentSection.aspx?MnuCode=010124")
        s.filter("RadGrid1", "PSC_CODE", a[:-1])
        s.pick("RadGrid1", b)
        s.click("Top_Edit")
        assert s.field("txtSection") == "Section " + b
        assert s.click("Top_Save", txtSection="Changed " + b) == "Record Updated Successfully"
        assert sql("SELECT PSC_NAME FROM GL_PAYSECTION WHERE PSC_CODE IN ('%s', '%s') ORDER BY PSC_CODE" % (a, b)) == [["Section " + a], ["Changed " + b]]
        s = Screen(admin, "GL/IPaymentSection.aspx?MnuCode=010124")
        s.filter("RadGrid1", "PSC_CODE", a[:-1])
        s.pick("RadGrid1", b)
        s.click("Top_Delete")
        s.click("Top_Delete_Yes")
        assert sql("SELECT PSC_CODE FROM GL_PAYSECTION WHERE PSC_CODE IN ('%s', '%s')" % (a, b)) == [[a]]
    finally:
        sql("DELETE FROM GL_PAYSECTION WHERE PSC_CODE IN ('%s', '%s')" % (a, b))


def test_withholding_tax_types_edit_and_delete_the_picked_type(admin):
    a, b = two(unique(3))
    for code in (a, b):
        sql("INSERT INTO GL_SUPPTYPE (ST_CO_CODE, ST_SITE_CODE, ST_CODE, ST_DESC, ST_WHT_RATE, ST_WHT_LIMIT, ST_ACTIVE, ST_RENT) "
            "VALUES ('0001', '0001', '%s', 'Tax %s', 5, 1000, '1', '0')" % (code, code))
    try:
        s = Screen(admin, "GL/IWithHoldingTax.aspx?MnuCode=010115")
        s.filter("RadGrid1", "ST_CODE", a[:-1])
        s.pick("RadGrid1", b)
        s.click("Top_Edit")
        assert s.field("txtCode") == b and "Tax " + b in s.page.text
        s = Screen(admin, "GL/IWithHoldingTax.aspx?MnuCode=010115")
        s.filter("RadGrid1", "ST_CODE", a[:-1])
        s.pick("RadGrid1", b)
        s.click("Top_Delete")
        s.click("Top_Delete_Yes")
        assert sql("SELECT ST_CODE FROM GL_SUPPTYPE WHERE ST_CODE IN ('%s', '%s')" % (a, b)) == [[a]]
    finally:
        sql("DELETE FROM GL_SUPPTYPE WHERE ST_CODE IN ('%s', '%s')" % (a, b))


# Payables setup, GL customers and suppliers, document numbering.

def test_supplier_types_edit_and_delete_the_picked_type(admin):
    prefix = unique(4)
    codes = [prefix + s for s in "ABC"]
    for code in codes:
        sql("INSERT INTO AP_SUPPLIER_TYPE (SUP_CO_CODE, SUP_SITE_CODE, SP_TYPE_CODE, SP_TYPEDESC, SP_ACTIVE) VALUES ('0001', '0001', '%s', 'Type %s', '1')" % (code, code))
    try:
        url = "AP/PL_Supp_TYp.aspx?app=AP&MnuCode=020111"
        s = Screen(admin, url)
        s.filter("RadGrid1", "SP_TYPE_CODE", prefix)
        s.pick("RadGrid1", codes[1])
        s.click("Top_Edit")
        assert s.field("Txt_description") == "Type " + codes[1]
        s.click("Top_Save", Txt_description="Changed", Act_tag="on")
        assert sql("SELECT SP_TYPEDESC FROM AP_SUPPLIER_TYPE WHERE SP_TYPE_CODE LIKE '%s%%' ORDER BY 1" % prefix) == [["Changed"], ["Type " + codes[0]], ["Type " + codes[2]]]
        s = Screen(admin, url)
        s.filter("RadGrid1", "SP_TYPE_CODE", prefix)
        s.pick("RadGrid1", codes[2])
        s.click("Top_Delete")
        s.click("Top_Delete_Yes")
        assert sql("SELECT SP_TYPE_CODE FROM AP_SUPPLIER_TYPE WHERE SP_TYPE_CODE LIKE '%s%%' ORDER BY 1" % prefix) == [[codes[0]], [codes[1]]]
    finally:
        sql("DELETE FROM AP_SUPPLIER_TYPE WHERE SP_TYPE_CODE LIKE '%s%%'" % prefix)


def test_cash_bank_delete_the_picked_account(admin):
    prefix = unique(4)
    codes = [prefix + s for s in "AB"]
    url = "AP/CashBank.aspx?MnuCode=020104"
    s = Screen(admin, url)
    for code in codes:
        s.click("Top_New")
        s.click("Top_Save", txt_Code=code, txtTitle="Cash " + code, bnk_name="First Bank", TextBox1="91-01", bnk_type="1", Actv="on")
    try:
        s = Screen(admin, url)
        s.filter("CashBank_Grid", "BNK_CODE", prefix)
        s.pick("CashBank_Grid", codes[1])
        s.click("Top_Delete")
        s.click("Top_Delete_Yes")
        assert sql("SELECT BNK_CODE FROM AP_BANK WHERE BNK_CODE LIKE '%s%%'" % prefix) == [[codes[0]]]
    finally:
        sql("DELETE FROM AP_BANK WHERE BNK_CODE LIKE '%s%%'" % prefix)


@pytest.mark.parametrize("screen, kind", [("GL/Customer.aspx?MnuCode=010128", "1"), ("GL/Supplier.aspx?MnuCode=020102", "2")])
def test_gl_customers_and_suppliers_edit_the_picked_account(admin, screen, kind):
    prefix = "87" + "".join(random.choice(string.digits) for _ in range(5))
    codes = [prefix + s for s in "12"]
    for code in codes:
        sql("INSERT INTO GL_CHARTOFACC (CA_CO_CODE, CA_ACC_CODE, CA_ACC_CODE_MASK, CA_TITLE, CA_TYPE, CA_LVL, CA_ACCOUNT_TYPE, CA_ACTIVE_TAG) "
            "VALUES ('0001', '%s', '%s', 'Account %s', '2', 2, '%s', '1')" % (code, code, code, kind))
    try:
        s = Screen(admin, screen)
        s.filter("grd", "CA_ACC_CODE_MASK", prefix)
        s.pick("grd", codes[1])
        s.click("Top_Edit")
        assert s.field("SUP_GL_CODE") == codes[1]
        assert s.click("Top_Save", SUP_PHONE="042-1234", SUP_NTN="1234567-8", SUP_CREDITLIMIT="50000") == "Record Update Successfully"
        assert sql("SELECT SUP_GL_CODE, SUP_PHONE FROM GL_SUPPLIER WHERE SUP_GL_CODE LIKE '%s%%'" % prefix) == [[codes[1], "042-1234"]]
        # An account saved earlier keeps its creation, reference and CNIC dates on a later
        # edit; only the modified date becomes today's.
        sql("UPDATE GL_SUPPLIER SET SUP_CREATEDWHEN = '2020-01-02', SUP_REF_DATE = '2020-01-03', SUP_CNIC_DATE = '2020-01-04', "
            "SUP_MODIFIEDWHEN = '2020-01-05' WHERE SUP_GL_CODE = '%s'" % codes[1])
        s.click("Top_Edit")
        assert s.click("Top_Save", SUP_PHONE="042-5678") == "Record Update Successfully"
        assert sql("SELECT SUP_PHONE, DATE(SUP_CREATEDWHEN), DATE(SUP_REF_DATE), DATE(SUP_CNIC_DATE), DATE(SUP_MODIFIEDWHEN) = CURDATE() "
                   "FROM GL_SUPPLIER WHERE SUP_GL_CODE = '%s'" % codes[1]) == [["042-5678", "2020-01-02", "2020-01-03", "2020-01-04", "1"]]
    finally:
        sql("DELETE FROM GL_SUPPLIER WHERE SUP_GL_CODE LIKE '%s%%'" % prefix)
        sql("DELETE FROM GL_CHARTOFACC WHERE CA_ACC_CODE LIKE '%s%%'" % prefix)


def test_document_setup_prints_and_lists_the_picked_document(admin):
    sql("DELETE FROM PKG_DOCSETUP_DTL WHERE DSD_DOCID IN (2, 3)")
    sql("DELETE FROM PKG_DOCSETUP_VER WHERE DSV_PRGID IN (2, 3)")
    for code, name in (("0", "Payment by cheque"), ("1", "Payment by transfer")):
        sql("INSERT INTO PKG_DOCSETUP_DTL (DSD_CO_CODE, DSD_SITE_CODE, DSD_DOCID, DSD_TYPE_CODE, DSD_DOCNAME, DSD_MASK, DSD_PREFIX, DSD_AUTOGEN) "
            "VALUES ('0001', '0001', 2, '%s', '%s', '9999', 'SP', '1')" % (code, name))
    sql("INSERT INTO PKG_DOCSETUP_VER (DSV_CO_CODE, DSV_SITE_CODE, DSV_PRGID, DSV_USERID, DSV_VERLVL, DSV_DESC) VALUES ('0001', '0001', 2, 'admin', 1, 'Approved by')")
    try:
        s = Screen(admin, "AP/DocumentSetup.aspx?app=AP&MnuCode=020106")
        s.pick("Grid_MasterDocs", "Supplier Payment")
        assert 'value="Approved by"' in s.page.text
        s.pick("DocSetup_Grid", "Payment by transfer")
        s.click("CustomButton1")
        report = s.report()
        assert "Payment by cheque" in report and "Payment by transfer" in report
        # A level added after picking a type is the document's; Delete removes the picked type.
        add = re.search(r"__doPostBack\('([^']*Gridview1[^']*lnkAdd)'", html.unescape(s.page.text)).group(1)
        s.post({"__EVENTTARGET": add, "__EVENTARGUMENT": "", s.page.name_of("ddlUserid_Footer"): "admin",
                s.page.name_of("txtLevel_Footer"): "2", s.page.name_of("txtLevelDesc_Footer"): "Passed by"})
        assert sql("SELECT DSV_PRGID, DSV_VERLVL FROM PKG_DOCSETUP_VER WHERE DSV_DESC = 'Passed by'") == [["2", "2"]]
        s.pick("DocSetup_Grid", "Payment by transfer")
        s.click("Top_Delete")
        s.click("Top_Delete_Yes")
        assert sql("SELECT DSD_TYPE_CODE FROM PKG_DOCSETUP_DTL WHERE DSD_DOCID = 2") == [["0"]]
        assert [cells[1] for _, cells in s.rows("DocSetup_Grid")] == ["Payment by cheque"]
        # A document with no types of its own lists none of the previous document's levels.
        s.pick("Grid_MasterDocs", "Debit Note")
        assert 'value="Approved by"' not in s.page.text
    finally:
        sql("DELETE FROM PKG_DOCSETUP_VER WHERE DSV_DESC = 'Passed by'")
        sql("DELETE FROM PKG_DOCSETUP_DTL WHERE DSD_DOCID = 2")
        sql("DELETE FROM PKG_DOCSETUP_VER WHERE DSV_PRGID = 2")


# The other lists with a row script: designations stand for the pages whose script read a
# cell past the row's last one; secondary account details for one that read the wrong column.

def test_designations_edit_the_picked_designation(admin):
    tag = unique(6)
    top = max([int(c) for (c,) in sql("SELECT DG_CODE FROM PR_DESIGNATION") if c.isdigit()] or [0])
    codes = ["%04d" % (top + 1), "%04d" % (top + 2)]
    for code in codes:
        sql("INSERT INTO PR_DESIGNATION (DG_CO_CODE, DG_SITE_CODE, DG_CODE, DG_DESC, DG_ACTIVE) VALUES ('0001', '0001', '%s', '%s %s', '1')" % (code, tag, code))
    try:
        s = Screen(admin, "GL/Designation.aspx?MnuCode=010123")
        s.filter("grd_desg", "DG_DESC", tag)
        s.pick("grd_desg", codes[1])
        s.click("Top_Edit")
        assert s.click("Top_Save", dsg_desc="Changed " + tag) == "Designation Updated Successfully"
        assert sql("SELECT DG_CODE, DG_DESC FROM PR_DESIGNATION WHERE DG_CODE IN ('%s', '%s') ORDER BY 1" % tuple(codes)) == \
            [[codes[0], "%s %s" % (tag, codes[0])], [codes[1], "Changed " + tag]]
    finally:
        sql("DELETE FROM PR_DESIGNATION WHERE DG_CODE IN ('%s', '%s')" % tuple(codes))


def test_secondary_account_details_delete_the_picked_account(admin):
    code = "P" + unique(6)
    sql("INSERT INTO GL_SECMASTER (SM_CO_CODE, SM_SITE_CODE, SM_SECCOA_CODE, SM_TITLE, SM_RPTTITLE) VALUES ('0001', '0001', '%s', 'Segment %s', 'Segments')" % (code, code))
    for acc in ("01", "02"):
        sql("INSERT INTO GL_SECDETAIL (SD_CO_CODE, SD_SITE_CODE, SD_SECCOA_CODE, SD_SECACC_CODE, SD_TITLE, SD_LVL, SD_TYPE) "
            "VALUES ('0001', '0001', '%s', '%s', 'Group %s', 1, '1')" % (code, acc, acc))
    try:
        s = Screen(admin, "Secondary_COA_Detail.aspx?Code=" + code)
        s.pick("Seccoa_dtl", "Group 02")
        s.click("Top_Delete")
        s.click("Top_Delete_Yes")
        assert sql("SELECT SD_SECACC_CODE FROM GL_SECDETAIL WHERE SD_SECCOA_CODE = '%s'" % code) == [["01"]]
    finally:
        sql("DELETE FROM GL_SECDETAIL WHERE SD_SECCOA_CODE = '%s'" % code)
        sql("DELETE FROM GL_SECMASTER WHERE SM_SECCOA_CODE = '%s'" % code)


# Currency rate types and cost centres, each entered through its screen.

def test_rate_types_edit_the_picked_type(admin):
    a, b = two(unique(5))
    s = Screen(admin, "GL/IForeignCurrency.aspx?MnuCode=010112")
    for code in (a, b):
        s.click("Top_New")
        assert s.click("Top_Save", Txt_Code=code, Txt_description="Rate " + code) == "Record Saved Successfully"
    try:
        s = Screen(admin, "GL/IForeignCurrency.aspx?MnuCode=010112")
        s.filter("RadGrid1", "FCT_CODE", a[:-1])
        s.pick("RadGrid1", b)
        s.click("Top_Edit")
        assert s.field("Txt_description") == "Rate " + b
        assert s.click("Top_Save", Txt_description="Changed " + b) == "Record Updated Successfully"
        assert sql("SELECT FCT_CODE, FCT_DESC FROM GL_FC_RATE_TYPE WHERE FCT_CODE IN ('%s', '%s') ORDER BY 1" % (a, b)) == \
            [[a, "Rate " + a], [b, "Changed " + b]]
    finally:
        sql("DELETE FROM GL_FC_RATE_TYPE WHERE FCT_CODE IN ('%s', '%s')" % (a, b))


def test_cost_centres_delete_the_picked_centre(admin):
    used = {c for (c,) in sql("SELECT CC_COSTCNTR_CODE FROM GL_COSTCNTR")}
    top = next("%02d" % n for n in range(10, 100) if not any(c.startswith("%02d" % n) for c in used))
    s = Screen(admin, "GL/ICostCenters.aspx?MnuCode=010107")
    for code, kind in ((top, "rdoGroup"), (top + "-001", "rdoDetail"), (top + "-002", "rdoDetail"), (top + "-003", "rdoDetail")):
        s.click("Top_New")
        assert s.click("Top_Save", RadMaskedTextBox1=code, TextArea1="Centre " + code, cc_type=kind) == "Record Saved Successfully"
    try:
        s = Screen(admin, "GL/ICostCenters.aspx?MnuCode=010107")
        s.filter("RadGrid1", "CC_COSTCNTR_CODE_MASK", top + "-00")
        s.pick("RadGrid1", top + "-003")
        s.click("Top_Delete")
        assert s.click("Top_Delete_Yes") == "Record Deleted Successfully"
        assert sql("SELECT CC_COSTCNTR_CODE FROM GL_COSTCNTR WHERE CC_COSTCNTR_CODE LIKE '%s%%' ORDER BY 1" % top) == \
            [[top], [top + "001"], [top + "002"]]
    finally:
        sql("DELETE FROM GL_COSTCNTR WHERE CC_COSTCNTR_CODE LIKE '%s%%'" % top)


def test_cost_centre_pick_lists_show_one_page_at_a_time(admin):
    used = {c for (c,) in sql("SELECT CC_COSTCNTR_CODE FROM GL_COSTCNTR")}
    top = next("%02d" % n for n in range(10, 100) if not any(c.startswith("%02d" % n) for c in used))
    s = Screen(admin, "GL/ICostCenters.aspx?MnuCode=010107")
    for code, kind in [(top, "rdoGroup")] + [("%s-%03d" % (top, n), "rdoDetail") for n in range(1, 12)]:
        s.click("Top_New")
        assert s.click("Top_Save", RadMaskedTextBox1=code, TextArea1="Centre " + code, cc_type=kind) == "Record Saved Successfully"
    try:
        # The second list of a screen takes the centres the first one fetched; each shows a page.
        s = Screen(admin, "GL/CostCentreHistory_Selection.aspx?MnuCode=010608")
        first = [cells[0] for _, cells in s.rows("CostOfCenterCheckListFrom_RadGrid1")]
        assert len(first) == 10 and len(s.rows("CostOfCenterCheckListTo_RadGrid1")) == 10
        target, argument = re.search(r"__doPostBack\('([^']*CostOfCenterCheckListFrom\$RadGrid1)','(Page:1)'\)", html.unescape(s.page.text)).groups()
        s.post({"__EVENTTARGET": target, "__EVENTARGUMENT": argument})
        second = [cells[0] for _, cells in s.rows("CostOfCenterCheckListFrom_RadGrid1")]
        assert second and not set(second) & set(first)
    finally:
        sql("DELETE FROM GL_COSTCNTR WHERE CC_COSTCNTR_CODE LIKE '%s%%'" % top)
