"""GL setup: installation parameters, companies, sites and the fiscal calendar, and the report
viewer their print buttons open."""
import datetime
import random
import re
import subprocess

import pytest

from helpers import Browser, sign_in

DB = ["-h", "127.0.0.1", "-u", "alrorex", "-palrorex", "alrorex"]


def sql(query):
    """The rows of a query on the program's database, each a list of strings."""
    out = subprocess.run(["mysql"] + DB + ["-N", "-B", "-e", query], capture_output=True, text=True, check=True).stdout
    return [line.split("\t") for line in out.splitlines()]


def message(page):
    m = re.search(r'id="[^"]*lblMessage"[^>]*>([^<]*)<', page.text)
    return m.group(1).strip() if m else ""


def field(page, control_id):
    """The value of a text input."""
    tag = re.search(r'<input[^>]*name="[^"]*\$%s"[^>]*>' % control_id, page.text)
    m = tag and re.search(r'value="([^"]*)"', tag.group(0))
    return m.group(1) if m else None


def options(page, control_id):
    m = re.search(r'<select[^>]*name="[^"]*\$%s"[^>]*>(.*?)</select>' % control_id, page.text, re.S)
    return re.findall(r'<option[^>]*>([^<]*)<', m.group(1)) if m else []


def click(browser, page, control_id, values=None):
    return browser.post(page, values, button=page.name_of(control_id))


def report(browser, page):
    """Opens the report the page handed to showAlert and returns the viewer's page."""
    key = re.search(r"showAlert\('([^']+)'\)", page.text).group(1)
    return browser.get("ReportViewer.aspx?key=" + key)


@pytest.fixture(scope="module")
def admin():
    browser = Browser()
    page = sign_in(browser, "admin", "admin123")
    assert page.url.endswith("/ISHerp_GL.aspx"), page.url
    return browser


# 12. Sites

def test_sites_add_edit_print_and_delete(admin):
    page = admin.get("GL/ISites.aspx?MnuCode=010110")
    assert page.status == 200 and ">0001<" in page.text

    page = click(admin, page, "Top_New")
    page = click(admin, page, "Top_Save", {page.name_of("st_desc"): ""})
    assert message(page) == "SITE-Description Cannot Be Empty"

    names = ["Branch %d" % random.randint(1000, 9999) for _ in range(2)]
    codes = []
    for name in names:
        if name != names[0]:  # the refused entry stays open for the first
            page = click(admin, page, "Top_New")
        page = click(admin, page, "Top_Save", {page.name_of("st_desc"): name, page.name_of("st_email"): "site@example.com"})
        assert message(page) == "SITE Added Successfully"
        codes.append(sql("SELECT SI_CODE FROM GL_SITES WHERE SI_DESC = '%s'" % name)[0][0])
    assert field(page, "site_code") == codes[-1]

    page = click(admin, page, "Top_Edit")
    assert field(page, "st_code") == codes[-1]
    page = click(admin, page, "Top_Save", {page.name_of("st_desc"): names[1] + " East"})
    assert message(page) == "SITE Updated Successfully"
    assert sql("SELECT SI_DESC FROM GL_SITES WHERE SI_CODE = '%s'" % codes[-1]) == [[names[1] + " East"]]

    viewer = report(admin, click(admin, page, "btnPdf"))
    assert "RptSites" in viewer.text and names[0] in viewer.text and names[1] + " East" in viewer.text

    # The head office site is used by the parameters and the calendar.
    page = click(admin, page, "Top_Delete", {page.name_of("site_code"): "0001"})
    page = click(admin, page, "Top_Delete_Yes")
    assert message(page) == "This Site Code Is Already In Use"
    for code in codes:
        page = click(admin, page, "Top_Delete", {page.name_of("site_code"): code})
        page = click(admin, page, "Top_Delete_Yes")
        assert message(page) == "SITE Deleted Successfully"
    assert sql("SELECT COUNT(*) FROM GL_SITES WHERE SI_CODE IN ('%s')" % "','".join(codes)) == [["0"]]


# 13. Calendar

def test_calendar_new_year_periods_and_checks(admin):
    page = admin.get("GL/Calendar.aspx?MnuCode=010102")
    assert page.status == 200
    years = options(page, "ddlCurrYear")
    year = years[-1]
    assert not sql("SELECT * FROM GL_CALENDAR WHERE CL_YEAR = '%s'" % year)

    page = admin.post(page, {"__EVENTTARGET": page.name_of("ddlCurrYear"), page.name_of("ddlCurrYear"): year})
    page = click(admin, page, "Top_Save")
    assert message(page) == "Please Enter Record First"

    page = admin.post(page, {"__EVENTTARGET": page.name_of("ddlM1"), page.name_of("ddlM1"): "7"})
    assert field(page, "txtStart1") == "01/07/%s" % year
    assert field(page, "txtEnd12") == "30/06/%d" % (int(year) + 1)
    assert options(page, "ddlDisYear") == ["%s-%s" % (year, str(int(year) + 1)[2:])]
    page = click(admin, page, "Top_Save")
    assert message(page) == "Record Saved Successfully"
    rows = sql("SELECT CL_PER, CL_TITLE, DATE_FORMAT(CL_ST_DT, '%%Y-%%m-%%d'), DATE_FORMAT(CL_END_DT, '%%Y-%%m-%%d'), CL_CLOSED "
               "FROM GL_CALENDAR WHERE CL_YEAR = '%s' AND CL_PER > 0 ORDER BY CL_ST_DT" % year)
    assert len(rows) == 12
    assert rows[0] == ["7", "July", "%s-07-01" % year, "%s-07-31" % year, "0"]
    assert rows[11] == ["6", "June", "%d-06-01" % (int(year) + 1), "%d-06-30" % (int(year) + 1), "0"]

    page = admin.get("GL/Calendar.aspx?MnuCode=010102")
    page = admin.post(page, {"__EVENTTARGET": page.name_of("ddlCurrYear"), page.name_of("ddlCurrYear"): year})
    assert field(page, "txtStart1") == "01/07/%s" % year and field(page, "txtM12") == "June"
    assert page.name_of("Top_Save") in page.disabled()


def test_calendar_start_month_picked_again_starts_in_the_selected_year(admin):
    page = admin.get("GL/Calendar.aspx?MnuCode=010102")
    year = options(page, "ddlCurrYear")[-1]
    page = admin.post(page, {"__EVENTTARGET": page.name_of("ddlCurrYear"), page.name_of("ddlCurrYear"): year})
    # July's periods run past December; picking April next starts from the same year again.
    for month in ("7", "4"):
        page = admin.post(page, {"__EVENTTARGET": page.name_of("ddlM1"), page.name_of("ddlM1"): month})
    assert field(page, "txtStart1") == "01/04/%s" % year
    assert field(page, "txtEnd12") == "31/03/%d" % (int(year) + 1)


def test_calendar_year_picked_by_another_user_leaves_this_users_year(admin):
    page = admin.get("GL/Calendar.aspx?MnuCode=010102")
    years = options(page, "ddlCurrYear")
    page = admin.post(page, {"__EVENTTARGET": page.name_of("ddlCurrYear"), page.name_of("ddlCurrYear"): years[-1]})
    other = Browser()
    sign_in(other, "admin", "admin123")
    theirs = other.get("GL/Calendar.aspx?MnuCode=010102")
    other.post(theirs, {"__EVENTTARGET": theirs.name_of("ddlCurrYear"), theirs.name_of("ddlCurrYear"): years[0]})
    page = admin.post(page, {"__EVENTTARGET": page.name_of("ddlM1"), page.name_of("ddlM1"): "7"})
    assert field(page, "txtStart1") == "01/07/%s" % years[-1]


# 11. Companies

def test_company_add_edit_print_and_checks(admin):
    code = "T%03d" % random.randint(0, 999)
    sql("DELETE FROM GL_SITES WHERE SI_CO_CODE = '%s'; DELETE FROM GL_COINFO WHERE CI_CODE = '%s' OR CI_NAME = 'Second Company'" % (code, code))
    try:
        page = admin.get("GL/Company.aspx?MnuCode=010103")
        assert page.status == 200 and ">0001<" in page.text
        page = click(admin, page, "Top_New")
        assert options(page, "CI_NAME") == ["Demo Company", "Second Company", "Third Company"]

        saved = click(admin, page, "Top_Save", {page.name_of("_CI_CODE"): ""})
        assert message(saved) == "Missing required field Company Code/Name"
        saved = click(admin, page, "Top_Save", {page.name_of("_CI_CODE"): "0001", page.name_of("CI_NAME"): "Second Company"})
        assert message(saved) == "you can not define  same Company Code"
        saved = click(admin, page, "Top_Save", {page.name_of("_CI_CODE"): code, page.name_of("CI_NAME"): "Second Company",
                                                page.name_of("CI_ADD"): "1 Mall Road"})
        assert message(saved) == "Record Saved Successfully"
        assert sql("SELECT CI_NAME, CI_ADD FROM GL_COINFO WHERE CI_CODE = '%s'" % code) == [["Second Company", "1 Mall Road"]]
        assert sql("SELECT SI_CODE FROM GL_SITES WHERE SI_CO_CODE = '%s'" % code) == [["0001"]]

        page = admin.get("GL/Company.aspx?MnuCode=010103")
        index = re.search(r'data-index="(\d+)"(?:(?!</tr>).)*>%s<' % code, page.text, re.S).group(1)
        grid = page.name_of("RadGrid1")
        page = admin.post(page, {"__EVENTTARGET": grid, "__EVENTARGUMENT": "RowClick:" + index, grid: index})
        page = click(admin, page, "Top_Edit")
        assert field(page, "CI_ADD") == "1 Mall Road"
        page = click(admin, page, "Top_Save", {page.name_of("CI_ADD"): "2 Mall Road", page.name_of("CI_ZONE"): "North"})
        assert message(page) == "Record Saved Successfully"
        assert sql("SELECT CI_ADD, CI_ZONE FROM GL_COINFO WHERE CI_CODE = '%s'" % code) == [["2 Mall Road", "North"]]

        viewer = report(admin, click(admin, page, "btnPdf"))
        assert "RptCompany" in viewer.text and "DataTable1" in viewer.text
        # the print holds the picked company, not the first one
        assert ">%s<" % code in viewer.text and "2 Mall Road" in viewer.text and ">0001<" not in viewer.text
    finally:
        sql("DELETE FROM GL_PREFDETAIL WHERE PD_CO_CODE = '{0}'; DELETE FROM GL_PREFMASTER WHERE PF_CO_CODE = '{0}'; "
            "DELETE FROM GL_SITES WHERE SI_CO_CODE = '{0}'; DELETE FROM GL_COINFO WHERE CI_CODE = '{0}'".format(code))


def test_company_new_is_saved_while_another_user_edits(admin):
    code = "T%03d" % random.randint(0, 999)
    sql("DELETE FROM GL_SITES WHERE SI_CO_CODE = '%s'; DELETE FROM GL_COINFO WHERE CI_CODE = '%s' OR CI_NAME = 'Second Company'" % (code, code))
    other = Browser()
    sign_in(other, "admin", "admin123")
    try:
        page = click(admin, admin.get("GL/Company.aspx?MnuCode=010103"), "Top_New")
        click(other, other.get("GL/Company.aspx?MnuCode=010103"), "Top_Edit")
        saved = click(admin, page, "Top_Save", {page.name_of("_CI_CODE"): code, page.name_of("CI_NAME"): "Second Company",
                                                page.name_of("CI_INACTIVE"): "on"})
        assert message(saved) == "Record Saved Successfully"
        assert sql("SELECT CI_NAME FROM GL_COINFO WHERE CI_CODE = '%s'" % code) == [["Second Company"]]
        # The other user switches to the new company, which has no calendar yet: signed in again,
        # the calendar's year list offers this year alone, and the start month picked starts in it.
        page = other.get("GL/_Change.aspx?MnuCode=010204")
        page = other.post(page, {page.name_of("colist"): code}, target=page.name_of("colist"))
        click(other, page, "Top_Save")
        other = Browser()
        sign_in(other, "admin", "admin123")
        page = other.get("GL/Calendar.aspx?MnuCode=010102")
        assert options(page, "ddlCurrYear") == [str(datetime.date.today().year)] and message(page) == ""
        page = other.post(page, {"__EVENTTARGET": page.name_of("ddlM1"), page.name_of("ddlM1"): "7"})
        assert message(page) == "" and field(page, "txtStart1") == "01/07/%d" % datetime.date.today().year
    finally:
        sql("UPDATE GI_USERS SET USR_CRNT_CO_CODE = '0001' WHERE USR_ID = 'admin'")
        sql("DELETE FROM GL_PREFDETAIL WHERE PD_CO_CODE = '{0}'; DELETE FROM GL_PREFMASTER WHERE PF_CO_CODE = '{0}'; "
            "DELETE FROM GL_SITES WHERE SI_CO_CODE = '{0}'; DELETE FROM GL_COINFO WHERE CI_CODE = '{0}'".format(code))


# 10. Installation parameters

def test_installation_parameters_load_and_first_save(admin):
    page = admin.get("GL/InstallationParameters.aspx?MnuCode=010101")
    assert page.status == 200 and message(page) == ""
    assert field(page, "PartyNameText") == sql("SELECT PAR_PARTYNAME FROM GL_PARAMETERS")[0][0]
    assert field(page, "AccFormat") == "##-##-###-####"
    page = click(admin, page, "Top_Edit")
    assert message(page) == "Installation Parameters is Already Configured"

    # A new installation: no parameters row yet. What the test changes is put back after.
    dump = subprocess.run(["mysqldump"] + DB[:-1] + ["--no-create-info", "--skip-triggers", "--skip-add-locks", "alrorex",
                                                     "GL_PARAMETERS", "GL_SITES"], capture_output=True, text=True, check=True).stdout
    try:
        sql("DELETE FROM GL_PARAMETERS")
        sites = sql("SELECT SI_CO_CODE, SI_CODE, SI_DESC FROM GL_SITES ORDER BY 1, 2")
        page = admin.get("GL/InstallationParameters.aspx?MnuCode=010101")
        page = click(admin, page, "Top_Edit")
        values = {page.name_of(k): v for k, v in {
            "UserNoText": "7", "BaseText": "0001", "PartyNameText": "", "PwdMinTB": "6", "CstcntrNameTB": "Department",
            "LvlDD": "3", "AS1Tb": "2", "AS2Tb": "2", "AS3Tb": "4", "BudgetLvlDD": "3", "Leveldd": "2", "s1Tb": "2",
            "s2Tb": "3", "SiteDD": "3", "Ana1": "Region", "AnaMsk1": "###"}.items()}
        values[page.name_of("LedgerCB")] = "on"
        values[page.name_of("ARecvCB")] = "on"
        values[page.name_of("FAssetsCB")] = "on"
        values[page.name_of("RestictedRB")] = "0"
        saved = click(admin, page, "Top_Save", values)
        assert message(saved) == "You have not specified the party name."
        assert sql("SELECT COUNT(*) FROM GL_PARAMETERS") == [["0"]]
        assert sql("SELECT SI_CO_CODE, SI_CODE, SI_DESC FROM GL_SITES ORDER BY 1, 2") == sites

        values[page.name_of("PartyNameText")] = "Customer"
        saved = click(admin, page, "Top_Save", values)
        assert message(saved) == "Saved Successfully"
        assert sql("SELECT PAR_SITECODE, PAR_NO_OF_USERS, PAR_PARTYNAME, PAR_NO_OF_LVL, PAR_LVL3_SIZE, PAR_CC_NOOFLVLS, "
                   "PAR_ANALYSIS1 FROM GL_PARAMETERS") == [["0001", "7", "Customer", "3", "4", "2", "Region"]]
        assert sql("SELECT SI_CODE, SI_DESC FROM GL_SITES WHERE SI_CO_CODE = '0001'") == [["0001", "Site 1"]]
        # the systems and the restricted choice are stored as chosen; the sites chosen are the limit
        assert sql("SELECT PAR_ACRINSTALLED, PAR_FAINSTALLED, PAR_ACPINSTALLED, PAR_SHOWRESTRICTED, PAR_NO_OF_SITES "
                   "FROM GL_PARAMETERS") == [["1", "1", "0", "0", "3"]]
        sites = admin.get("GL/ISites.aspx?MnuCode=010110")
        sites = click(admin, sites, "Top_New")
        sites = click(admin, sites, "Top_Save", {sites.name_of("st_desc"): "Second site"})
        assert message(sites) == "SITE Added Successfully"

        page = admin.get("GL/InstallationParameters.aspx?MnuCode=010101")
        assert field(page, "PartyNameText") == "Customer" and field(page, "AccFormat") == "##-##-####"
        page = admin.get("GL/Calendar.aspx?MnuCode=010102")
        assert field(page, "txtYearFormat") == "####-##"
    finally:
        sql("DELETE FROM GL_PARAMETERS; DELETE FROM GL_SITES")
        subprocess.run(["mysql"] + DB, input=dump, text=True, check=True)
