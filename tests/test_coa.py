"""Chart of accounts, cost centres and secondary accounts: levels and masks (account levels
2-2-3-4, cost-centre levels 2-3), parents and children, duplicate codes, required fields, records
still in use, copying a branch, importing a workbook, relating secondary codes, and the prints."""
import html
import io
import re
import subprocess
import urllib.parse
import uuid
import zipfile
from xml.sax.saxutils import escape

import pytest

from helpers import Browser, sign_in

COA = "GL/ChartOfAccount.aspx?MnuCode=010104"
CC = "GL/ICostCenters.aspx?MnuCode=010107"
SEC = "Secondary_COA.aspx?MnuCode=010113"


def sql(query):
    """The rows of a query on the program's database, each a list of strings."""
    out = subprocess.run(["mysql", "-h", "127.0.0.1", "-u", "alrorex", "-palrorex", "alrorex",
                          "-N", "-B", "-e", query], capture_output=True, text=True, check=True).stdout
    return [line.split("\t") for line in out.splitlines()]


def free_code(table, column, prefix=""):
    """A two-digit code (after prefix) not yet used in the column."""
    used = {r[0] for r in sql("SELECT %s FROM %s" % (column, table))}
    return next(prefix + "%02d" % n for n in range(10, 100) if prefix + "%02d" % n not in used)


def follow(browser, page):
    """The page again when the server failed it (the Mono server now and then answers a request
    that follows a redirect with an error 500)."""
    return browser.get(page.url) if page.status == 500 else page


def message(page, control_id):
    m = re.search(r'id="[^"]*%s"[^>]*>(.*?)</span>' % control_id, page.text, re.S)
    return html.unescape(m.group(1)).strip() if m else ""


def click(browser, page, button, values=None, radios=()):
    """Posts the form with the button pressed, the named controls set and the radio buttons
    whose IDs are given checked."""
    form = {page.name_of(k): v for k, v in (values or {}).items()}
    for r in radios:
        form[next(n for n, kind, v, _ in page.fields if kind == "radio" and v == r)] = r
    return browser.post(page, form, button=page.name_of(button))


def row_index(page, grid_id, text):
    """Index of the first data row of the grid whose cells show text."""
    table = page.text[page.text.index(grid_id + '"'):]
    for row in re.findall(r"<tr[^>]*>.*?</tr>", table, re.S):
        if re.search(r">\s*%s\s*<" % re.escape(text), row):
            m = re.search(r'data-index="(\d+)"|Select\$(\d+)', row)
            return int(m.group(1) or m.group(2))
    raise KeyError(text)


def delete_confirmed(browser, page, values):
    """The toolbar's Delete, then Yes on its confirmation."""
    page = browser.post(page, values, button=page.name_of("Top_Delete"))
    return browser.post(page, values, button=page.name_of("Top_Delete_Yes"))


def report_text(browser, page):
    """The report the page opened through showAlert(key), as shown by the report viewer."""
    key = re.findall(r"showAlert\('([^']*)'\)", page.text)[-1]
    return browser.get("ReportViewer.aspx?key=" + key).text


def xlsx(rows):
    """A workbook whose sheet Sheet1 holds the rows as text cells."""
    def cell(r, c, v):
        return '<c r="%s%d" t="inlineStr"><is><t>%s</t></is></c>' % (chr(65 + c), r + 1, escape(str(v)))
    ns = 'xmlns="http://schemas.openxmlformats.org/%s"'
    rel = '<Relationship Id="rId1" Type="http://schemas.openxmlformats.org/officeDocument/2006/relationships/%s" Target="%s"/>'
    parts = {
        "[Content_Types].xml": '<Types %s><Default Extension="rels" ContentType="application/vnd.openxmlformats-package.relationships+xml"/>'
        '<Default Extension="xml" ContentType="application/xml"/><Override PartName="/xl/workbook.xml" ContentType="application/'
        'vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml"/><Override PartName="/xl/worksheets/sheet1.xml" '
        'ContentType="application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml"/></Types>' % (ns % "package/2006/content-types"),
        "_rels/.rels": '<Relationships %s>%s</Relationships>' % (ns % "package/2006/relationships", rel % ("officeDocument", "xl/workbook.xml")),
        "xl/_rels/workbook.xml.rels": '<Relationships %s>%s</Relationships>' % (ns % "package/2006/relationships", rel % ("worksheet", "worksheets/sheet1.xml")),
        "xl/workbook.xml": '<workbook %s xmlns:r="http://schemas.openxmlformats.org/officeDocument/2006/relationships"><sheets>'
        '<sheet name="Sheet1" sheetId="1" r:id="rId1"/></sheets></workbook>' % (ns % "spreadsheetml/2006/main"),
        "xl/worksheets/sheet1.xml": '<worksheet %s><sheetData>%s</sheetData></worksheet>' % (ns % "spreadsheetml/2006/main", "".join(
            '<row r="%d">%s</row>' % (r + 1, "".join(cell(r, c, v) for c, v in enumerate(row))) for r, row in enumerate(rows))),
    }
    buf = io.BytesIO()
    with zipfile.ZipFile(buf, "w") as z:
        for name, text in parts.items():
            z.writestr(name, text)
    return buf.getvalue()


@pytest.fixture(scope="module")
def browser():
    b = Browser()
    assert sign_in(b, "admin", "admin123").url.endswith("/ISHerp_GL.aspx")
    return b


def new_account(browser, code, title):
    """Adds an account through the list's New and the detail page's Save."""
    page = browser.get(COA)
    page = follow(browser, browser.post(page, button=page.name_of("Top_New")))
    return click(browser, page, "Top_Save", {"txtAccCode": code, "txtTitle": title})


def account(code):
    return sql("SELECT CA_LVL, CA_ACC_CODE_MASK, CA_TITLE, CA_TYPE FROM GL_CHARTOFACC WHERE CA_ACC_CODE = '%s'" % code)


def test_chart_of_accounts(browser):
    top = free_code("GL_CHARTOFACC", "CA_ACC_CODE")
    assert message(new_account(browser, top, "Test assets"), "Message") == "Record Saved Successfully"
    assert message(new_account(browser, top + "-01", "Test banks"), "Message") == "Record Saved Successfully"
    page = new_account(browser, top + "-01-001", "Test bank one")
    assert message(page, "Message") == "Record Saved Successfully"
    assert account(top + "01001") == [["3", top + "-01-001", "Test bank one", "1"]]
    # Codes that fit no level, whose parent is missing, or that are there already are not saved.
    for code in (top + "-0", top + "-02-001", top + "-01"):
        assert message(new_account(browser, code, "Refused"), "Message") == ""
    assert account(top + "0") == [] and account(top + "02001") == [] and account(top + "01")[0][2] == "Test banks"

    # The list shows each code by its level's mask, Search finds one; Edit saves a new title.
    page = browser.get(COA)
    assert top + "-01-001" in page.text
    found = click(browser, page, "btnSearch", {"txtSearch": top + "-01-001"})
    assert ">%s-01-001<" % top in found.text and ">%s-01<" % top not in found.text
    target = re.search(r"__doPostBack\(&#39;([^&]*gv_COA)&#39;", page.text).group(1)
    page = browser.post(page, {"__EVENTTARGET": target, "__EVENTARGUMENT": "Select$%d" % row_index(page, "ContentPlaceHolder1_gv_COA", top + "-01")})
    page = follow(browser, browser.post(page, button=page.name_of("Top_Edit")))
    assert "ID=2" in page.url
    page = click(browser, page, "Top_Save", {"txtTitle": "Test banks edited"})
    assert message(page, "Message") == "Record Updated Successfully"
    assert account(top + "01")[0][2] == "Test banks edited"

    # A group with accounts below it, or an account with vouchers, stays; an unused one goes.
    sql("INSERT INTO GL_VCHRDETAIL (VD_CO_CODE, VD_ACC_CODE, VD_VCHR_NO) VALUES ('0001', '%s01001', 'T%s')" % (top, top))
    new_account(browser, top + "-01-002", "Test bank two")
    for code, gone in ((top, False), (top + "-01-001", False), (top + "-01-002", True)):
        page = browser.get(COA)
        index = row_index(page, "ContentPlaceHolder1_gv_COA", code)
        page = browser.post(page, {"__EVENTTARGET": target, "__EVENTARGUMENT": "Select$%d" % index})
        page = delete_confirmed(browser, page, {})
        assert (message(page, "Message") == "Record Deleted Successfully") == gone
        assert (account(code.replace("-", "")) == []) == gone


def test_account_nature_and_type_kept_on_title_edit(browser):
    """Natures are stored as the reports and voucher checks read them (1 asset, 2 liability,
    3 income, 4 expense, 5 equity), account types as 1 receivable, 2 payable, 3 bank, 0 normal."""
    codes = []
    try:
        for nature, kind, stored in (("rdoLiability", "rdoNormal", ["2", "0"]), ("rdoIncome", "rdoBankAc", ["3", "3"])):
            code = free_code("GL_CHARTOFACC", "CA_ACC_CODE")
            codes.append(code)
            page = follow(browser, browser.post(browser.get(COA), button=browser.get(COA).name_of("Top_New")))
            page = click(browser, page, "Top_Save", {"txtAccCode": code, "txtTitle": "Nature " + code, "txtCreditDays": "30",
                                                     "ChkCalGainLoss": "on"}, [nature, kind])
            assert message(page, "Message") == "Record Saved Successfully"
            assert sql("SELECT CA_NATURE, CA_ACCOUNT_TYPE, CA_CREDIT_PER, CA_FC_GL_TAG FROM GL_CHARTOFACC WHERE CA_ACC_CODE = '%s'" % code) == \
                [stored + ["30", "1"]]

            page = browser.get(COA)
            target = re.search(r"__doPostBack\(&#39;([^&]*gv_COA)&#39;", page.text).group(1)
            page = browser.post(page, {"__EVENTTARGET": target, "__EVENTARGUMENT": "Select$%d" % row_index(page, "ContentPlaceHolder1_gv_COA", code)})
            page = follow(browser, browser.post(page, button=page.name_of("Top_Edit")))
            # the gain/loss tick loaded stays, the credit days changed are stored
            page = click(browser, page, "Top_Save", {"txtTitle": "Nature edited " + code, "txtCreditDays": "45"})
            assert message(page, "Message") == "Record Updated Successfully"
            assert sql("SELECT CA_TITLE, CA_NATURE, CA_ACCOUNT_TYPE, CA_CREDIT_PER, CA_FC_GL_TAG FROM GL_CHARTOFACC WHERE CA_ACC_CODE = '%s'" % code) == \
                [["Nature edited " + code] + stored + ["45", "1"]]
        # The chart of accounts print, the nature picked by its label, lists the accounts stored with that nature.
        page = browser.get("GL/MainReports/ChartOfAccount.aspx?MnuCode=010605")
        liability = re.search(r'value="(\d)"[^>]*>\s*<label[^>]*>Liability</label>', page.text).group(1)
        text = report_text(browser, click(browser, page, "btnPdf", {"Rb1NatureOfAccount": liability}))
        assert "Nature edited " + codes[0] in text and "Nature edited " + codes[1] not in text and "Nature Of account = Liability" in text
    finally:
        for code in codes:
            sql("DELETE FROM GL_CHARTOFACC WHERE CA_ACC_CODE = '%s'" % code)


def test_copy_branch(browser):
    tag = uuid.uuid4().hex[:6]
    source = free_code("GL_CHARTOFACC", "CA_ACC_CODE")
    new_account(browser, source, "Copy source " + tag)
    new_account(browser, source + "-01", "Copy child " + tag)
    target = free_code("GL_CHARTOFACC", "CA_ACC_CODE")
    new_account(browser, target, "Copy target " + tag)
    page = browser.get("GL/ICopyChartOfAccount.aspx?MnuCode=010105")

    def pick(page, checklist, title):
        """Filters the pick list by title and double-clicks the account."""
        grid = "ctl00$ContentPlaceHolder1$%s$RadGrid1" % checklist
        box = next(n for n, _, _, _ in page.fields if n.startswith(grid + "$") and n.endswith("FilterTextBox_CA_TITLE"))
        page = browser.post(page, {box: title}, button=box.replace("FilterTextBox_", "Filter_"))
        index = row_index(page, "ContentPlaceHolder1_%s_RadGrid1" % checklist, title)
        return browser.post(page, {"__EVENTTARGET": grid, "__EVENTARGUMENT": "FireCommand:DoubleClick:%d" % index})

    page = pick(pick(page, "ChartOfAccountCheckList", "Copy source " + tag), "ChartOfAccountCheckList1", "Copy source " + tag)
    page = browser.post(page, button=page.name_of("btn_ok"))
    assert message(page, "lblMessage") == "You Have Specified Same Code For Source & Destination"
    page = pick(page, "ChartOfAccountCheckList1", "Copy target " + tag)
    page = browser.post(page, button=page.name_of("btn_ok"))
    assert message(page, "lblMessage") == "Succeeded in Copying The Specified Code."
    assert account(target + "01") == [["2", target + "-01", "Copy child " + tag, "1"]]
    # after Cancel no codes are held: Copy asks for them again
    page = browser.post(page, button=page.name_of("btn_cancel"))
    page = browser.post(page, button=page.name_of("btn_ok"))
    assert message(page, "lblMessage") == "Please Select Source OR Taget Code"


def import_accounts(browser, rows):
    page = browser.get("GL/ImportChartofAccount.aspx?MnuCode=010106")
    form = page.form_values()
    form[page.name_of("bt_upload")] = "Upload"
    boundary = "----coa" + uuid.uuid4().hex
    body = b"".join(("--%s\r\nContent-Disposition: form-data; name=\"%s\"\r\n\r\n%s\r\n" % (boundary, k, v)).encode() for k, v in form.items())
    body += ("--%s\r\nContent-Disposition: form-data; name=\"%s\"; filename=\"coa.xlsx\"\r\nContent-Type: application/octet-stream\r\n\r\n"
             % (boundary, page.name_of("FileUpload1"))).encode() + xlsx(rows) + ("\r\n--%s--\r\n" % boundary).encode()
    page = browser.open(urllib.parse.urljoin(page.url, html.unescape(page.action)), body,
                        {"Content-Type": "multipart/form-data; boundary=" + boundary})
    return page


def test_import_chart_of_accounts(browser):
    top = free_code("GL_CHARTOFACC", "CA_ACC_CODE")
    rows = [["Code", "Title", "Nature", "Type", "AccType", "Budget", "Active", "FC", "Company", "Credit", "Open", "Negative", "GainLoss"],
            [top, "Imported group", "1", "1", "4", "1", "1", "0", "0001", "0", "0", "0", "0"],
            [top + "01", "Imported detail", "1", "2", "4", "1", "1", "0", "0001", "30", "0", "0", "0"]]
    page = import_accounts(browser, rows)
    assert message(page, "lblMessage") == "Accounts~Imported Successfully"
    assert account(top + "01") == [["2", top + "-01", "Imported detail", "2"]]


def test_import_reports_the_rows_it_refuses(browser):
    top = free_code("GL_CHARTOFACC", "CA_ACC_CODE")
    new_account(browser, top, "Import refused " + top)
    rows = [["Code", "Title", "Nature", "Type", "AccType", "Budget", "Active", "FC", "Company", "Credit", "Open", "Negative", "GainLoss"],
            [top, "Imported again", "1", "1", "4", "1", "1", "0", "0001", "0", "0", "0", "0"],
            [top + "01", "Imported detail", "1", "2", "4", "1", "1", "0", "0001", "30", "0", "0", "0"]]
    page = import_accounts(browser, rows)
    assert message(page, "lblMessage") == "1 account(s) could not be imported"
    assert account(top + "01") == [["2", top + "-01", "Imported detail", "2"]]


def cost_centre(code):
    return sql("SELECT CC_LVL, CC_COSTCNTR_CODE_MASK, CC_DESC, CC_TYPE FROM GL_COSTCNTR WHERE CC_COSTCNTR_CODE = '%s'" % code)


def test_cost_centres(browser):
    top = free_code("GL_COSTCNTR", "CC_COSTCNTR_CODE")

    def save(code, desc, kind="rdoGroup"):
        page = browser.get(CC)
        page = browser.post(page, button=page.name_of("Top_New"))
        return message(click(browser, page, "Top_Save", {"RadMaskedTextBox1": code, "TextArea1": desc}, [kind]), "lblMessage")

    assert save(top, "Test centre " + top) == "Record Saved Successfully"
    assert save(top + "-001", "Test child", "rdoGroup") == "Last level of the code cannot be group"
    assert save(top + "-001", "Test child " + top, "rdoDetail") == "Record Saved Successfully"
    assert cost_centre(top + "001") == [["2", top + "-001", "Test child " + top, "2"]]
    assert save(top + "-001", "Again", "rdoDetail") == "Can not save Duplicate Records."
    assert save(top + "-002", "", "rdoDetail") == "Cost Center can not save with out Description"
    assert save(top + "-0", "Short", "rdoDetail") == "Invalid Cost Center Length"

    # The grid's code filter finds the child; Edit saves a new description; in use, it stays.
    grid = "ctl00$ContentPlaceHolder1$RadGrid1"
    page = browser.get(CC)
    box = next(n for n, _, _, _ in page.fields if n.startswith(grid + "$") and n.endswith("FilterTextBox_CC_COSTCNTR_CODE_MASK"))
    page = browser.post(page, {box: top + "-001"}, button=box.replace("FilterTextBox_", "Filter_"))
    assert "items 1" in page.text and top + "-001" in page.text
    page = browser.post(page, {grid: "0"}, button=page.name_of("Top_Edit"))
    page = click(browser, page, "Top_Save", {"TextArea1": "Test child edited " + top})
    assert message(page, "lblMessage") == "Record Updated Successfully"
    sql("INSERT INTO GL_VCHRDETAIL (VD_CO_CODE, VD_ACC_CODE, VD_COSTCNTR_CODE, VD_VCHR_NO) VALUES ('0001', '', '%s001', 'C%s')" % (top, top))
    page = delete_confirmed(browser, page, {grid: "0"})
    assert "Can not Delete" in message(page, "lblMessage")
    assert cost_centre(top + "001")[0][2] == "Test child edited " + top

    # The print lists the cost centres through the report viewer.
    page = browser.get(CC)
    page = browser.post(page, button=page.name_of("Pdfbtnok"))
    assert "Test child edited " + top in report_text(browser, page)


def test_cost_centre_is_added_while_another_user_edits_one(browser):
    top = free_code("GL_COSTCNTR", "CC_COSTCNTR_CODE")
    page = browser.get(CC)
    page = browser.post(page, button=page.name_of("Top_New"))
    other = Browser()
    assert sign_in(other, "admin", "admin123").url.endswith("/ISHerp_GL.aspx")
    listed = other.get(CC)
    other.post(listed, {"ctl00$ContentPlaceHolder1$RadGrid1": "0"}, button=listed.name_of("Top_Edit"))
    page = click(browser, page, "Top_Save", {"RadMaskedTextBox1": top, "TextArea1": "Test centre " + top}, ["rdoGroup"])
    assert message(page, "lblMessage") == "Record Saved Successfully"
    assert cost_centre(top) == [["1", top, "Test centre " + top, "1"]]


def test_cost_centres_print_a_range_of_masked_codes(browser):
    top = free_code("GL_COSTCNTR", "CC_COSTCNTR_CODE")
    for code, kind in ((top, "rdoGroup"), (top + "-001", "rdoDetail")):
        page = browser.get(CC)
        page = browser.post(page, button=page.name_of("Top_New"))
        page = click(browser, page, "Top_Save", {"RadMaskedTextBox1": code, "TextArea1": "Range centre " + code}, [kind])
        assert message(page, "lblMessage") == "Record Saved Successfully"
    page = browser.get(CC)
    page = browser.post(page, {page.name_of("RdbPrint"): "1"}, target=page.name_of("RdbPrint"))
    page = click(browser, page, "Pdfbtnok", {"CostOfCenterCheckListFrom$TextBox1": top + "-001", "CostOfCenterCheckListTo$TextBox1": top + "-001"})
    assert "Range centre %s-001" % top in report_text(browser, page)


def test_cost_centre_list_variant(browser):
    top = free_code("GL_COSTCNTR", "CC_COSTCNTR_CODE")
    page = browser.get("GL/CostCenter.aspx?MnuCode=010129")
    page = follow(browser, browser.post(page, button=page.name_of("Top_New")))
    assert "/GL/CostCenterdtl.aspx" in page.url
    page = click(browser, page, "Top_Save", {"txtAccCode": top, "txtTitle": "Variant centre", "CustomAspCheckBox1": "on"})
    assert message(page, "Message") == "Record Saved Successfully"
    page = follow(browser, browser.post(page, button=page.name_of("Top_Undo")))
    assert page.url.endswith("/GL/CostCenter.aspx") and "Variant centre" in page.text

    # made inactive, the centre opens inactive and stays so when only its description changes
    def edit():
        page = browser.get("GL/CostCenter.aspx?MnuCode=010129")
        target = re.search(r"__doPostBack\(&#39;([^&]*gv_COA)&#39;", page.text).group(1)
        page = browser.post(page, {"__EVENTTARGET": target, "__EVENTARGUMENT": "Select$%d" % row_index(page, "gv_COA", top)})
        return follow(browser, browser.post(page, button=page.name_of("Top_Edit")))

    def active(page):
        return [checked for name, _, _, checked in page.fields if name.endswith("CustomAspCheckBox1")][0]

    page = edit()
    assert "ID=2" in page.url and active(page)
    page.fields = [(n, k, v, c and not n.endswith("CustomAspCheckBox1")) for n, k, v, c in page.fields]
    page = click(browser, page, "Top_Save")
    assert message(page, "Message") == "Record Updated Successfully"
    assert sql("SELECT CC_ACTIVE_TAG FROM GL_COSTCNTR WHERE CC_COSTCNTR_CODE = '%s'" % top) == [["0"]]
    page = edit()
    assert not active(page)
    page = click(browser, page, "Top_Save", {"txtTitle": "Variant centre renamed"})
    assert sql("SELECT CC_DESC, CC_ACTIVE_TAG FROM GL_COSTCNTR WHERE CC_COSTCNTR_CODE = '%s'" % top) == [["Variant centre renamed", "0"]]

    # viewed, the centre gives the next code of its level, which takes a title and is saved
    page = browser.get("GL/CostCenter.aspx?MnuCode=010129")
    target = re.search(r"__doPostBack\(&#39;([^&]*gv_COA)&#39;", page.text).group(1)
    page = browser.post(page, {"__EVENTTARGET": target, "__EVENTARGUMENT": "Select$%d" % row_index(page, "gv_COA", top)})
    page = follow(browser, browser.post(page, button=page.name_of("Top_View")))
    assert "ID=1" in page.url
    page = click(browser, page, "btnGenNext")
    sibling = page.form_values()[page.name_of("txtAccCode")]
    assert sibling and sibling != top
    try:
        page = click(browser, page, "Top_Save", {"txtTitle": "Variant sibling"})
        assert message(page, "Message") == "Record Saved Successfully"
        assert sql("SELECT CC_DESC FROM GL_COSTCNTR WHERE CC_COSTCNTR_CODE = '%s'" % sibling) == [["Variant sibling"]]
    finally:
        sql("DELETE FROM GL_COSTCNTR WHERE CC_COSTCNTR_CODE = '%s' AND CC_DESC = 'Variant sibling'" % sibling)


def test_secondary_accounts_and_relations(browser):
    code = "T" + uuid.uuid4().hex[:6].upper()
    page = browser.get(SEC)
    page = browser.post(page, button=page.name_of("Top_New"))
    assert message(click(browser, page, "Top_Save", {"seccoa_code": code, "seccoa_title": ""}), "lblMessage") == "Title Cannot Be Empty"
    page = click(browser, page, "Top_Save", {"seccoa_code": code, "seccoa_title": "Segment " + code, "rpt_title": "Segments"})
    assert message(page, "lblMessage") == "Account Added Successfully"
    page = browser.post(browser.get(SEC), button=browser.get(SEC).name_of("Top_New"))
    assert message(click(browser, page, "Top_Save", {"seccoa_code": code, "seccoa_title": "Again"}), "lblMessage") == "This A/c Code  is already created"

    # Its detail page (the list's Detail button) takes codes by the account levels.
    detail = "Secondary_COA_Detail.aspx?Code=" + code

    def save(acc, title, kind):
        page = browser.get(detail)
        page = browser.post(page, button=page.name_of("Top_New"))
        return message(click(browser, page, "Top_Save", {"txtAccCode": acc, "acc_title": title}, [kind]), "lblMessage")

    assert save("01", "Segment group", "rdoGroup") == "Record Saved Successfully"
    assert save("01-01", "Segment one", "rdoDetail") == "Record Saved Successfully"
    assert save("02-01", "Orphan", "rdoDetail").startswith("Higher level account code does not exist")
    assert save("01-01", "Again", "rdoDetail") == "This A/c Code  is already created"
    assert sql("SELECT SD_LVL, SD_TYPE FROM GL_SECDETAIL WHERE SD_SECCOA_CODE = '%s' AND SD_SECACC_CODE = '0101'" % code) == [["2", "2"]]
    page = browser.get(detail)
    assert "Segment one" in report_text(browser, browser.post(page, button=page.name_of("btnPdf")))

    # Relate the detail code to an account; the same code twice is refused.
    acc = free_code("GL_CHARTOFACC", "CA_ACC_CODE")
    new_account(browser, acc, "Related account")
    page = browser.get("GL/RelationSecondaryCOA.aspx?MnuCode=010121&AccountCode=%s&AccountTitle=Related" % acc)
    for expected in ("", "Secondary Account Code already exist"):
        page = browser.post(page, {page.name_of("ddlSecondaryMaster"): code, "__EVENTTARGET": page.name_of("ddlSecondaryMaster"), "__EVENTARGUMENT": ""})
        page = click(browser, page, "btnAdd", {"ddlSecondaryDetail": "0101"})
        assert message(page, "lblMessage") == expected
    assert message(browser.post(page, button=page.name_of("btnSave")), "lblMessage") == "Record Updated Successfully"
    assert sql("SELECT SEC_CODE, SECDTL_CODE FROM GL_COARELATIONS WHERE COA_CODE = '%s'" % acc) == [[code, "0101"]]

    # A related code, and its secondary chart, can no longer be deleted.
    page = browser.get(detail)
    values = {page.name_of("Seccoa_dtl"): "1", page.name_of("dtl_Acc_code"): "0101", page.name_of("AccountCode"): code}
    assert message(delete_confirmed(browser, page, values), "lblMessage").startswith("Child is Created against this record")
    page = browser.get(SEC)
    page = browser.post(page, {page.name_of("Seccoa_dtl"): "0", page.name_of("AccountCode"): code}, button=page.name_of("Top_Delete"))
    page = browser.post(page, {page.name_of("Seccoa_dtl"): "0", page.name_of("AccountCode"): code}, button=page.name_of("Top_Delete_Yes"))
    assert message(page, "lblMessage") == "it is mapped sec chart of account, record can not delete"

    # Removing the account's last relation deletes it.
    page = browser.get("GL/RelationSecondaryCOA.aspx?MnuCode=010121&AccountCode=%s&AccountTitle=Related" % acc)
    remove = re.search(r"__doPostBack\('([^']*GridRelation[^']*)'", html.unescape(page.text)).group(1)
    page = browser.post(page, target=remove)
    page = browser.post(page, button=page.name_of("btnSave"))
    assert message(page, "lblMessage") == "Record Updated Successfully"
    assert sql("SELECT SECDTL_CODE FROM GL_COARELATIONS WHERE COA_CODE = '%s'" % acc) == []
    # and after that save the code can be related again
    page = browser.post(page, {page.name_of("ddlSecondaryMaster"): code, "__EVENTTARGET": page.name_of("ddlSecondaryMaster"), "__EVENTARGUMENT": ""})
    page = click(browser, page, "btnAdd", {"ddlSecondaryDetail": "0101"})
    assert message(page, "lblMessage") == ""
    assert message(browser.post(page, button=page.name_of("btnSave")), "lblMessage") == "Record Updated Successfully"
    assert sql("SELECT SEC_CODE, SECDTL_CODE FROM GL_COARELATIONS WHERE COA_CODE = '%s'" % acc) == [[code, "0101"]]


def test_secondary_chart_variant(browser):
    code = "V" + uuid.uuid4().hex[:6].upper()
    # From the menu's form, Undo goes to the list, whose New opens an empty form to save.
    page = browser.get("GL/SecChartOfAccount.aspx?MnuCode=010130")
    page = click(browser, page, "Top_Undo")
    page = click(browser, page, "Top_New")
    page = click(browser, page, "Top_Save", {"SecAccCode": code, "SecAccTitle": "Variant segment"})
    assert message(page, "Message") == "Record Saved Successfully"
    assert "Variant segment" in browser.get("GL/SecChartOfAccountDtl.aspx").text
