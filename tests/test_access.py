"""Access and administration: the script check of Login, sign-out, passwords, the database
script runner, company and year switches, users, their data-access ranges and preferences."""
import re
import subprocess
import time

import pytest

from helpers import Browser, sign_in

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


# 1. Log in: the script check lies behind the licence check, which no key passes here; the
# database update it leads to is opened directly.

def test_database_update_reports_what_the_runner_reports():
    browser = Browser()
    page = browser.get("DBExecute.aspx")
    assert re.search(r'id="[^"]*lblLastScriptNo"[^>]*>0<', page.text)

    # 4. Upgrade: the stored number is already the target, so no script runs and none fails
    page = browser.post(page, target=page.postback_target("UpgradeDB"))
    assert re.search(r'id="[^"]*lblSuccessUpto"[^>]*>0<', page.text)
    assert re.search(r'id="[^"]*lblErrorScriptNo"[^>]*><', page.text)
    assert sql("SELECT SCR_NO FROM GI_SCRIPTNO")[0][0] == "0"

    # Skip: the stored number is moved past the target, so the runner reports the maximum
    page = browser.post(page, values={page.name_of("lnkbtnSkip") + ".x": "1", page.name_of("lnkbtnSkip") + ".y": "1"})
    assert "Executed script is equal to max script" in page.text


def test_sign_out_ends_the_session():
    browser = Browser()
    page = sign_in(browser, "admin", "admin123")
    assert page.url.endswith("/ISHerp_GL.aspx")
    page = browser.post(page, target=page.postback_target("lnkSignOut"))
    assert page.url.endswith("/Login.aspx"), page.url
    assert browser.get("ISHerp_GL.aspx").url.endswith("/Login.aspx")


def test_signing_in_again_and_again_leaves_later_pages_answering():
    # Sign-in redirects, which ends the response by aborting the request. Unless that abort
    # reaches the page and is reset there, a later request on the same server thread fails
    # when it leaves a handled error, as the new-account form does without a level.
    for _ in range(20):
        browser = Browser()
        assert sign_in(browser, "admin", "admin123").url.endswith("/ISHerp_GL.aspx")
        page = browser.get("GL/ChartOfAccountDtl.aspx?ID=0")
        assert page.status == 200 and "txtAccCode" in page.text, re.findall(r'class="exceptionMessage">([^<]*)', page.text)


def message(page):
    """The text of the page's lblMessage."""
    m = re.search(r'<span id="[^"]*lblMessage"[^>]*>(.*?)</span>', page.text, re.S)
    return m.group(1).strip() if m else ""


def field(page, control_id):
    return page.form_values()[page.name_of(control_id)]


# 2. Forgotten password

def test_forgot_password_for_known_and_unknown_user():
    browser = Browser()
    page = browser.post(browser.get("Login.aspx"), target=browser.get("Login.aspx").postback_target("linkbtn_forgotPass"))
    assert page.url.endswith("/ForgotPassword.aspx"), page.url
    done = browser.post(page, {page.name_of("txtLogin"): "admin"}, button=page.name_of("btnClick"))
    assert "Passowrd reset and sent to provided email address." in message(done)
    refused = browser.post(page, {page.name_of("txtLogin"): "nobody%d" % time.time()}, button=page.name_of("btnClick"))
    assert "An erro occured while processing.." in message(refused)


# 3. Change password

def test_change_password_shows_the_service_answer():
    browser = Browser()
    login = browser.get("Login.aspx")
    page = browser.post(login, target=login.postback_target("linkbtn_changePass"))
    assert page.url.endswith("/ChangePassword.aspx"), page.url

    def change(old, new):
        return message(browser.post(page, {page.name_of("txtLogin"): "admin", page.name_of("txtOldPassword"): old,
                                           page.name_of("txtNewPassword"): new}, button=page.name_of("btnChange")))

    assert change("wrong", "x") == "Old password is incorrect."
    assert change("admin123", "") == "New password is empty."
    # the shared sign-in service keeps admin's password: it is changed to itself
    assert change("admin123", "admin123") == "Password changed successfully."


# 5. Switch current company

def test_switch_company(admin):
    code = "C%03d" % (int(time.time()) % 1000)
    sql("INSERT INTO GL_COINFO (CI_CODE, CI_NAME, CI_INACTIVE) VALUES ('%s', 'Test Company %s', '1'), ('%s', 'Closed Company %s', '0')"
        % (code, code, code + "X", code))
    url = "GL/_Change.aspx?MnuCode=010204"
    try:
        page = admin.get(url)
        assert "Test Company " + code in page.text
        colist = page.name_of("colist")
        save = page.name_of("Top_Save")

        # Picking a company in the list (it posts back) enables Save.
        page = admin.post(page, {colist: code + "X"}, target=colist)
        refused = admin.post(page, button=save)
        assert "User can not select inactive company" in message(refused)
        assert sql("SELECT USR_CRNT_CO_CODE FROM GI_USERS WHERE USR_ID = 'admin'")[0][0] == "0001"

        page = admin.post(refused, {colist: code}, target=colist)
        page = admin.post(page, button=save)
        assert sql("SELECT USR_CRNT_CO_CODE FROM GI_USERS WHERE USR_ID = 'admin'")[0][0] == code
        assert "Create Periods" in page.text
        page = admin.post(page, button=page.name_of("changeYear"))
        assert "Changes Saved Successfully" in message(page)
        assert sql("SELECT COUNT(*) FROM GL_CALENDAR WHERE CL_CO_CODE = '%s'" % code)[0][0] == "12"
        page = admin.post(page, button=page.name_of("CustomButton1"))
        assert "window.parent.location.href = '../ISHerp_GL.aspx';" in page.text

        page = admin.post(admin.get(url), {colist: "0001"}, target=colist)
        page = admin.post(page, button=save)
        assert "Changes Saved Successfully" in message(page)
    finally:
        sql("UPDATE GI_USERS SET USR_CRNT_CO_CODE = '0001' WHERE USR_ID = 'admin'")
        sql("DELETE FROM GL_CALENDAR WHERE CL_CO_CODE = '%s'" % code)
        sql("DELETE FROM GL_COINFO WHERE CI_CODE IN ('%s', '%sX')" % (code, code))
    assert sql("SELECT USR_CRNT_CO_CODE FROM GI_USERS WHERE USR_ID = 'admin'")[0][0] == "0001"


# 6. Switch current year and period (and the variant screen)

@pytest.mark.parametrize("url, module", [("GL/ChangeYear.aspx?app=GL&MnuCode=010205", "ISHerp_GL.aspx"),
                                         ("GL/IChangePeriod.aspx?app=AP&MnuCode=010206", "ISHerp_AP.aspx")])
def test_switch_year_and_period(admin, url, module):
    try:
        page = admin.get(url)
        assert field(page, "ddlChangeyr") == "2026"
        page = admin.post(page, button=page.name_of("Top_Edit"))
        page = admin.post(page, {page.name_of("ddlChangepr"): "september"}, button=page.name_of("Top_Save"))
        assert "Saved Successfully" in message(page)
        assert sql("SELECT USR_CRNT_YEAR, USR_CRNT_PER FROM GI_USERS WHERE USR_ID = 'admin'")[0] == ["2026", "3"]
        assert field(page, "txtCurrPer") == "September"
        page = admin.post(page, button=page.name_of("btn_oky"))
        assert "window.parent.location.href = '../%s';" % module in page.text
        assert "SEPTEMBER" in admin.get(url).text.upper()
    finally:
        page = admin.get(url)
        page = admin.post(page, button=page.name_of("Top_Edit"))
        admin.post(page, {page.name_of("ddlChangepr"): "july"}, button=page.name_of("Top_Save"))
        sql("UPDATE GI_USERS SET USR_CRNT_YEAR = '2026', USR_CRNT_PER = 1 WHERE USR_ID = 'admin'")


def test_switch_period_leaves_another_sign_in_in_its_own_period(admin):
    url = "GL/IChangePeriod.aspx?app=AP&MnuCode=010206"
    other = Browser()
    sign_in(other, "admin", "admin123")
    try:
        page = admin.get(url)
        page = admin.post(page, button=page.name_of("Top_Edit"))
        page = admin.post(page, {page.name_of("ddlChangepr"): "september"}, button=page.name_of("Top_Save"))
        assert "Saved Successfully" in message(page)
        assert field(other.get(url), "txtCurrPer").upper() == "JULY"
    finally:
        page = admin.get(url)
        page = admin.post(page, button=page.name_of("Top_Edit"))
        admin.post(page, {page.name_of("ddlChangepr"): "july"}, button=page.name_of("Top_Save"))
        sql("UPDATE GI_USERS SET USR_CRNT_YEAR = '2026', USR_CRNT_PER = 1 WHERE USR_ID = 'admin'")


# 9. Preferences

def test_preferences_tree_and_save(admin):
    tree = "ctl00$ContentPlaceHolder1$RadTreeView2"
    page = admin.get("GL/IPreference.aspx?MnuCode=010203")
    assert "Voucher Entry" in page.text and "Reports" in page.text
    # Reports is the first root: expand it, pick its footer text and save a new text
    page = admin.post(page, {"__EVENTTARGET": tree, "__EVENTARGUMENT": "Expand|0"})
    assert "Report footer text" in page.text
    page = admin.post(page, {"__EVENTTARGET": tree, "__EVENTARGUMENT": "Click|0:0"})
    page = admin.post(page, button=page.name_of("Top_Edit"))
    footer = "Footer %d" % time.time()
    page = admin.post(page, {page.name_of("txt"): footer}, button=page.name_of("Top_Save"))
    assert "Preference - Updated" in message(page)
    assert sql("SELECT PD_USERVALUE FROM GL_PREFDETAIL WHERE PD_PROPERTYCODE = 'FOOTER'")[0][0] == footer

    # a check preference is stored as 1 or 0
    page = admin.post(page, {"__EVENTTARGET": tree, "__EVENTARGUMENT": "Click|0:1"})
    page = admin.post(page, button=page.name_of("Top_Edit"))
    page = admin.post(page, {page.name_of("chk"): ""}, button=page.name_of("Top_Save"))
    assert sql("SELECT PD_USERVALUE FROM GL_PREFDETAIL WHERE PD_PROPERTYCODE = 'SHOWZERO'")[0][0] == "0"
    page = admin.post(page, button=page.name_of("Top_Edit"))
    page = admin.post(page, {page.name_of("chk"): "on"}, button=page.name_of("Top_Save"))
    assert sql("SELECT PD_USERVALUE FROM GL_PREFDETAIL WHERE PD_PROPERTYCODE = 'SHOWZERO'")[0][0] == "1"


def test_preferences_save_without_selection(admin):
    page = admin.get("GL/IPreference.aspx?MnuCode=010203")
    page = admin.post(page, button=page.name_of("Top_Edit"))
    page = admin.post(page, button=page.name_of("Top_Save"))
    assert "No Preference Selected" in message(page)


def test_preferences_undo_shows_the_tree_once(admin):
    page = admin.get("GL/IPreference.aspx?MnuCode=010203")
    page = admin.post(page, button=page.name_of("Top_Edit"))
    page = admin.post(page, button=page.name_of("Top_Undo"))
    assert page.text.count("Voucher Entry") == 1


# 7. Users

def listed(page):
    """The user ids in the rows of the user grid."""
    part = page.text.split('id="ctl00_ContentPlaceHolder1_GiUser"', 1)[1].split("RadTabStrip1", 1)[0]
    return re.findall(r"<td>(U\d{7})</td>", part)


def test_user_setup_find_page_edit_and_checks(admin):
    stamp = "U%05d" % (int(time.time()) % 100000)
    ids = ["%s%02d" % (stamp, i) for i in range(12)]
    sql("INSERT INTO GI_USERS (USR_ID, USR_NAME, USR_CRNT_CO_CODE, USR_DBSITE, USR_CRNT_YEAR, USR_CRNT_PER, USR_ACTIVE_TAG, USR_GRP, "
        "USR_ALLOW_RECON_TAG, USR_LANGUAGE) VALUES " +
        ", ".join("('%s', 'Clerk %s', '0001', '0001', '2026', 3, '1', '02', 0, 0)" % (u, u) for u in ids))
    dept = "Dept " + stamp
    sql("INSERT INTO PKG_DEPARTMENT (DEP_CO_CODE, DEP_SITE_CODE, DEP_CODE, DEP_DESC, DEP_ACTIVE) VALUES ('0001', '0001', '%s', '%s', '1')" % (stamp, dept))
    grid = "ctl00$ContentPlaceHolder1$GiUser"
    try:
        page = admin.get("GL/UserSetup.aspx?MnuCode=010201")
        # find: the id filter keeps the new users only, ten to a page
        page = admin.post(page, {page.name_of("FilterTextBox_USR_ID"): stamp}, button=page.name_of("Filter_USR_ID"))
        assert listed(page) == ids[:10]
        page = admin.post(page, {"__EVENTTARGET": grid, "__EVENTARGUMENT": "Page:1"})
        assert listed(page) == ids[10:]

        # edit the first user of the page: email, group, department, reconciliation right, one barred period;
        # with no period barred yet, every period shows allowed
        page = admin.post(page, {"__EVENTTARGET": grid, "__EVENTARGUMENT": "RowClick:0"})
        page = admin.post(page, button=page.name_of("Top_Edit"))
        assert field(page, "titlename") == "Clerk " + ids[10]
        assert field(page, "ddPer") == "3"
        periods = [(name, ticked) for name, _, _, ticked in page.fields if name.endswith("$CheckBox1")]
        assert periods and all(ticked for _, ticked in periods)
        august = page.name_of("r1$CheckBox1")
        page.fields = [(name, kind, value, ticked and name != august) for name, kind, value, ticked in page.fields]
        page = admin.post(page, {page.name_of("titleEmail"): "clerk@example.com", page.name_of("ddUserGrp"): "03",
                                 page.name_of("ddDepartment"): dept, page.name_of("ddBankRecon"): "1"}, button=page.name_of("Top_Save"))
        assert "Record Updated Successfully" in message(page)
        # the stored period (September) stays
        assert sql("SELECT USR_EMAIL, USR_GRP, USR_DEPTCODE, USR_ALLOW_RECON_TAG, USR_CRNT_PER FROM GI_USERS WHERE USR_ID = '%s'" % ids[10])[0] == \
            ["clerk@example.com", "03", dept, "1", "3"]
        closed = [r[0] for r in sql("SELECT CONCAT(CL_YEAR, '/', CL_PER) FROM SI_ALLOW_PERIOD_USER WHERE USR_ID = '%s'" % ids[10])]
        assert closed == ["2026/2"]

        # the user group is required
        page = admin.post(page, {"__EVENTTARGET": grid, "__EVENTARGUMENT": "RowClick:1"})
        page = admin.post(page, button=page.name_of("Top_Edit"))
        page = admin.post(page, {page.name_of("ddUserGrp"): "0", page.name_of("ddBankRecon"): "1"}, button=page.name_of("Top_Save"))
        assert "User Group Entry is missing" in message(page)
        assert sql("SELECT USR_GRP FROM GI_USERS WHERE USR_ID = '%s'" % ids[11])[0][0] == "02"

        # the reconciliation list left on Select stores no reconciliation right (the refused edit undone first)
        page = admin.post(page, button=page.name_of("Top_Undo"))
        page = admin.post(page, {page.name_of("FilterTextBox_USR_ID"): ids[11]}, button=page.name_of("Filter_USR_ID"))
        page = admin.post(page, {"__EVENTTARGET": grid, "__EVENTARGUMENT": "RowClick:0"})
        page = admin.post(page, button=page.name_of("Top_Edit"))
        assert field(page, "titlename") == "Clerk " + ids[11]
        page = admin.post(page, {page.name_of("ddBankRecon"): "00"}, button=page.name_of("Top_Save"))
        assert "Record Updated Successfully" in message(page)
        assert sql("SELECT USR_ALLOW_RECON_TAG FROM GI_USERS WHERE USR_ID = '%s'" % ids[11]) == [["NULL"]]

        # a later edit of the first user shows its stored department, and saving keeps it
        page = admin.post(page, {page.name_of("FilterTextBox_USR_ID"): ids[10]}, button=page.name_of("Filter_USR_ID"))
        page = admin.post(page, {"__EVENTTARGET": grid, "__EVENTARGUMENT": "RowClick:0"})
        page = admin.post(page, button=page.name_of("Top_Edit"))
        assert field(page, "ddDepartment") == dept
        page = admin.post(page, button=page.name_of("Top_Save"))
        assert "Record Updated Successfully" in message(page)
        assert sql("SELECT USR_DEPTCODE FROM GI_USERS WHERE USR_ID = '%s'" % ids[10]) == [[dept]]
    finally:
        sql("DELETE FROM SI_ALLOW_PERIOD_USER WHERE USR_ID LIKE '%s%%'" % stamp)
        sql("DELETE FROM GI_USERS WHERE USR_ID LIKE '%s%%'" % stamp)
        sql("DELETE FROM PKG_DEPARTMENT WHERE DEP_CO_CODE = '0001' AND DEP_CODE = '%s'" % stamp)


# 8. User data-access ranges

RANGES = "User_Group.aspx?MnuCode=010202"


def pick(browser, page, grid, row, list_grid, column, text, index):
    """Filters a range row's check list on column and double-clicks the index-th match."""
    prefix = "ctl00$ContentPlaceHolder1$%s$ctl%02d$%s" % (grid, row + 2, list_grid)
    page = browser.post(page, {prefix + "$ctl00$Filter$FilterTextBox_" + column: text},
                        button=prefix + "$ctl00$Filter$Filter_" + column)
    return browser.post(page, {"__EVENTTARGET": prefix, "__EVENTARGUMENT": "FireCommand:DoubleClick:%d" % index})


def box(page, name):
    m = re.search(r'<input[^>]*name="[^"]*\$%s"[^>]*>' % re.escape(name), page.text)
    value = re.search(r'value="([^"]*)"', m.group(0))
    return value.group(1) if value else ("on" if "checked" in m.group(0) else "")


@pytest.fixture
def ranges():
    """A new user group with three accounts and two analysis 1 codes to give it ranges over."""
    n = int(time.time()) % 100
    group, title = "R%06d" % (int(time.time()) % 1000000), "Range %02d" % n
    accounts, codes = ["97%02d" % n, "98%02d" % n, "99%02d" % n], ["97%03d" % n, "98%03d" % n]
    sql("INSERT INTO GI_USERGROUP (UG_CODE, UG_DESC) VALUES ('%s', 'Range clerks')" % group)
    sql("INSERT INTO GL_CHARTOFACC (CA_CO_CODE, CA_ACC_CODE, CA_ACC_CODE_MASK, CA_TITLE, CA_TYPE, CA_LVL, CA_ACTIVE_TAG) VALUES " +
        ", ".join("('0001', '%s', '%s-%s', '%s %s', '2', 2, '1')" % (a, a[:2], a[2:], title, a) for a in accounts))
    sql("INSERT INTO GL_ANALYSIS1 (AN1_CO_CODE, AN1_CODE, AN1_DESC, AN1_ACTIVE_TAG) VALUES " +
        ", ".join("('0001', '%s', '%s %s', '1')" % (c, title, c) for c in codes))
    yield group, title, accounts, codes
    for table, prefix in (("GL_COAPRIVILEGE", "CP"), ("GL_ANA1PRIVILEGE", "AN1P"), ("GL_CCPRIVILEGE", "CCP")):
        sql("DELETE FROM %s WHERE %s_UG_CODE = '%s'" % (table, prefix, group))
    sql("DELETE FROM GL_CHARTOFACC WHERE CA_CO_CODE = '0001' AND CA_ACC_CODE IN ('%s')" % "', '".join(accounts))
    sql("DELETE FROM GL_ANALYSIS1 WHERE AN1_CO_CODE = '0001' AND AN1_CODE IN ('%s')" % "', '".join(codes))
    sql("DELETE FROM GI_USERGROUP WHERE UG_CODE = '%s'" % group)


def account_ranges(group):
    return sql("SELECT CP_ACC_CODE_FR, CP_ACC_CODE_TO, CP_CREATION, CP_DATAENTRY, CP_REPORT FROM GL_COAPRIVILEGE "
               "WHERE CP_UG_CODE = '%s' ORDER BY CP_ACC_CODE_FR" % group)


def add_row(browser, page, grid):
    return browser.post(page, target=page.postback_target("%s$ctl01$btnAdd" % grid))


def test_user_ranges_save_and_reload(admin, ranges):
    group, title, accounts, codes = ranges
    page = admin.get(RANGES)
    page = admin.post(page, {page.name_of("hdn_code"): group}, button=page.name_of("Top_Edit"))
    page = add_row(admin, page, "acc_code_grid")
    page = pick(admin, page, "acc_code_grid", 0, "acc_code_from_checklist$RadGrid1", "CA_TITLE", title, 0)
    page = pick(admin, page, "acc_code_grid", 0, "acc_code_to_checklist$RadGrid1", "CA_TITLE", title, 1)
    page = pick(admin, page, "acc_code_grid", 1, "acc_code_from_checklist$RadGrid1", "CA_TITLE", title, 1)
    page = pick(admin, page, "acc_code_grid", 1, "acc_code_to_checklist$RadGrid1", "CA_TITLE", title, 2)
    page = pick(admin, page, "ana1_code_grid", 0, "ana1_code_from_checklist$grd_analy1", "AN1_DESC", title, 0)
    page = pick(admin, page, "ana1_code_grid", 0, "ana1_code_to_checklist$grd_analy1", "AN1_DESC", title, 1)
    page = admin.post(page, {page.name_of("acc_code_grid$ctl02$acc_code_creation"): "on",
                             page.name_of("acc_code_grid$ctl02$acc_code_report"): "on",
                             page.name_of("acc_code_grid$ctl03$acc_code_dataentry"): "on",
                             page.name_of("ana1_code_grid$ctl02$ana1_code_dataentry"): "on"}, button=page.name_of("Top_Save"))
    assert "alert('Insert DOne')" in page.text
    saved = [[accounts[0], accounts[1], "1", "0", "1"], [accounts[1], accounts[2], "0", "1", "0"]]
    assert account_ranges(group) == saved
    assert sql("SELECT AN1P_AN_CODE_FR, AN1P_AN_CODE_TO, AN1P_CREATION, AN1P_DATAENTRY FROM GL_ANA1PRIVILEGE "
               "WHERE AN1P_UG_CODE = '%s'" % group) == [[codes[0], codes[1], "0", "1"]]

    # reload: every range comes back masked, with its titles and flags
    page = admin.post(admin.get(RANGES), {page.name_of("hdn_code"): group}, button=page.name_of("Top_Edit"))
    row = "acc_code_grid$ctl02$"
    assert box(page, row + "acc_code_from_checklist$TextBox1") == "%s-%s" % (accounts[0][:2], accounts[0][2:])
    assert box(page, row + "TXT_acc_title_to") == "%s %s" % (title, accounts[1])
    assert box(page, row + "acc_code_creation") == "on" and box(page, row + "acc_code_dataentry") == ""
    row = "acc_code_grid$ctl03$"
    assert box(page, row + "acc_code_to_checklist$TextBox1") == "%s-%s" % (accounts[2][:2], accounts[2][2:])
    assert box(page, row + "acc_code_dataentry") == "on" and box(page, row + "acc_code_creation") == ""
    assert box(page, "ana1_code_grid$ctl02$ana1_code_to_checklist$TextBox1") == codes[1]

    # saved again as they stand, the ranges keep their flags
    page = admin.post(page, button=page.name_of("Top_Save"))
    assert account_ranges(group) == saved


def test_user_ranges_refuse_a_reversed_account_range(admin, ranges):
    group, title, accounts, codes = ranges
    page = admin.get(RANGES)
    page = admin.post(page, {page.name_of("hdn_code"): group}, button=page.name_of("Top_Edit"))
    page = pick(admin, page, "acc_code_grid", 0, "acc_code_from_checklist$RadGrid1", "CA_TITLE", title, 1)
    page = pick(admin, page, "acc_code_grid", 0, "acc_code_to_checklist$RadGrid1", "CA_TITLE", title, 0)
    page = admin.post(page, button=page.name_of("Top_Save"))
    assert "Invalid Range of Accounts at row # 1" in page.text
    assert account_ranges(group) == []

    # a stored range turned round in row 1 is refused; row 2 replaces the stored ranges
    page = admin.get(RANGES)
    page = admin.post(page, {page.name_of("hdn_code"): group}, button=page.name_of("Top_Edit"))
    page = pick(admin, page, "acc_code_grid", 0, "acc_code_from_checklist$RadGrid1", "CA_TITLE", title, 0)
    page = pick(admin, page, "acc_code_grid", 0, "acc_code_to_checklist$RadGrid1", "CA_TITLE", title, 1)
    admin.post(page, button=page.name_of("Top_Save"))
    assert account_ranges(group) == [[accounts[0], accounts[1], "0", "0", "0"]]
    page = admin.post(admin.get(RANGES), {page.name_of("hdn_code"): group}, button=page.name_of("Top_Edit"))
    page = add_row(admin, page, "acc_code_grid")
    page = pick(admin, page, "acc_code_grid", 1, "acc_code_from_checklist$RadGrid1", "CA_TITLE", title, 1)
    page = pick(admin, page, "acc_code_grid", 1, "acc_code_to_checklist$RadGrid1", "CA_TITLE", title, 2)
    page = pick(admin, page, "acc_code_grid", 0, "acc_code_from_checklist$RadGrid1", "CA_TITLE", title, 2)
    page = admin.post(page, {page.name_of("acc_code_grid$ctl03$acc_code_report"): "on"}, button=page.name_of("Top_Save"))
    assert "Invalid Range of Accounts at row # 1" in page.text
    assert account_ranges(group) == [[accounts[1], accounts[2], "0", "0", "1"]]

    # a refused later row is named by its number; the rows before it are stored
    page = admin.post(admin.get(RANGES), {page.name_of("hdn_code"): group}, button=page.name_of("Top_Edit"))
    page = add_row(admin, page, "acc_code_grid")
    page = pick(admin, page, "acc_code_grid", 1, "acc_code_from_checklist$RadGrid1", "CA_TITLE", title, 2)
    page = pick(admin, page, "acc_code_grid", 1, "acc_code_to_checklist$RadGrid1", "CA_TITLE", title, 0)
    page = admin.post(page, button=page.name_of("Top_Save"))
    assert "Invalid Range of Accounts at row # 2" in page.text
    assert [r[:2] for r in account_ranges(group)] == [[accounts[1], accounts[2]]]


def test_user_ranges_keep_each_secondary_pick_in_its_row(admin, ranges):
    group, title, accounts, codes = ranges
    sec, name = "S" + group[1:], title + " segment"
    sql("INSERT INTO GL_SECDETAIL (SD_CO_CODE, SD_SITE_CODE, SD_SECCOA_CODE, SD_SECACC_CODE, SD_TITLE, SD_LVL, SD_TYPE) VALUES " +
        ", ".join("('0001', '0001', '%s', '0%d', '%s %d', 1, '2')" % (sec, i, name, i) for i in (1, 2, 3)))
    try:
        page = admin.get(RANGES)
        page = admin.post(page, {page.name_of("hdn_code"): group}, button=page.name_of("Top_Edit"))
        page = pick(admin, page, "sec_code_grid", 0, "sec_code_from_checklist$Seccoa_dtl", "SD_TITLE", name, 0)
        page = pick(admin, page, "sec_code_grid", 0, "sec_code_to_checklist$Seccoa_dtl", "SD_TITLE", name, 1)
        assert box(page, "sec_code_grid$ctl02$TXT_sec_title_to") == name + " 2"
        page = add_row(admin, page, "sec_code_grid")
        page = pick(admin, page, "sec_code_grid", 1, "sec_code_from_checklist$Seccoa_dtl", "SD_TITLE", name, 1)
        page = pick(admin, page, "sec_code_grid", 1, "sec_code_to_checklist$Seccoa_dtl", "SD_TITLE", name, 2)

        # shown again with a further row, each row keeps its own from and to picks
        page = add_row(admin, page, "sec_code_grid")
        for row, start in ((2, 1), (3, 2)):
            assert box(page, "sec_code_grid$ctl%02d$TXT_sec_title_from" % row) == "%s %d" % (name, start)
            assert box(page, "sec_code_grid$ctl%02d$TXT_sec_title_to" % row) == "%s %d" % (name, start + 1)
    finally:
        sql("DELETE FROM GL_SECDETAIL WHERE SD_SECCOA_CODE = '%s'" % sec)
