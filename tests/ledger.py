"""Shared setup of the GL enquiry and report tests: accounts, cost centres and four vouchers of
type RJ stored through the voucher entry business layer (tests/VoucherSetup.cs), and the helpers
that open a screen, click its buttons and read the report it prints."""
import html
import os
import re
import subprocess

from helpers import Browser, sign_in

ACCOUNTS = [  # code, mask, title, type (1 group, 2 detail), level, nature (1 asset, 3 income, 4 expense), account type (3 cash/bank)
    ("11", "11", "Current Assets", "1", 1, "1", "0"),
    ("1101", "11-01", "Cash and Bank", "1", 2, "1", "0"),
    ("1101001", "11-01-001", "Cash and Bank Accounts", "1", 3, "1", "0"),
    ("11010010001", "11-01-001-0001", "Cash in Hand", "2", 4, "1", "3"),
    ("11010010002", "11-01-001-0002", "Bank Current Account", "2", 4, "1", "3"),
    ("41", "41", "Revenue", "1", 1, "3", "0"),
    ("41010010001", "41-01-001-0001", "Sales Revenue", "2", 4, "3", "0"),
    ("51", "51", "Expenses", "1", 1, "4", "0"),
    ("51010010001", "51-01-001-0001", "Office Expense", "2", 4, "4", "0"),
]
CASH, BANK, SALES, EXPENSE = "11010010001", "11010010002", "41010010001", "51010010001"

# type, number, period, date, posted, verified, description, lines (account, cost centre, debit, credit)
VOUCHERS = [
    ("1", 1, "2026-07-05", "1", "1", "Cash sale", [(CASH, "01001", 1000, 0), (SALES, "01001", 0, 1000)]),
    ("2", 1, "2026-07-20", "0", "1", "Office rent", [(EXPENSE, "01002", 300, 0), (CASH, "01002", 0, 300)]),
    ("3", 2, "2026-08-10", "1", "1", "Cash to bank", [(BANK, "01001", 500, 0), (CASH, "01001", 0, 500)]),
    ("4", 2, "2026-08-15", "0", "0", "Bank charges", [(EXPENSE, "01001", 200, 0), (BANK, "01001", 0, 200)]),
]


def sql(query):
    """The rows of a query on the program's database, each a list of strings."""
    out = subprocess.run(["mysql", "-h", "127.0.0.1", "-u", "alrorex", "-palrorex", "alrorex",
                          "-N", "-B", "-e", query], capture_output=True, text=True, check=True).stdout
    return [line.split("\t") for line in out.splitlines()]


def put_vouchers():
    """The accounts, cost centres and voucher type, then the four RJ vouchers (stored anew)."""
    for code, mask, title, typ, lvl, nature, acctype in ACCOUNTS:
        sql("REPLACE INTO GL_CHARTOFACC (CA_CO_CODE, CA_SITE_CODE, CA_ACC_CODE, CA_ACC_CODE_MASK, CA_TITLE, CA_TYPE, CA_LVL, CA_NATURE, "
            "CA_ACCOUNT_TYPE, CA_ACTIVE_TAG, CA_AC_LVL1, CA_AC_LVL2, CA_AC_LVL3, CA_CREATE_DT) VALUES ('0001', '0001', '%s', '%s', '%s', '%s', %d, '%s', '%s', '1', "
            "'%s', '%s', '%s', '2026-07-01')" % (code, mask, title, typ, lvl, nature, acctype, code[:2], code[:4], code[:7]))
    sql("REPLACE INTO GL_COSTCNTR (CC_CO_CODE, CC_SITE_CODE, CC_COSTCNTR_CODE, CC_COSTCNTR_CODE_MASK, CC_DESC, CC_LVL, CC_TYPE, CC_ACTIVE_TAG) VALUES "
        "('0001', '0001', '01', '01', 'Head Office', 1, '1', '1'), ('0001', '0001', '01001', '01-001', 'Sales Department', 2, '2', '1'), "
        "('0001', '0001', '01002', '01-002', 'Admin Department', 2, '2', '1')")
    sql("INSERT IGNORE INTO GL_VCHRTYPE (VT_CO_CODE, VT_SITE_CODE, VT_CODE, VT_TITLE, VT_AUTO_NO) VALUES ('0001', '0001', 'RJ', 'Report Journal', '1')")
    sql("DELETE FROM GL_VCHRDETAIL WHERE VD_VCHR_TYPE = 'RJ'; DELETE FROM GL_VCHRMASTER WHERE VM_VCHR_TYPE = 'RJ'")
    lines = []
    for no, per, date, posted, verified, desc, rows in VOUCHERS:
        lines.append("\t".join(["V", "0001", "0001", "RJ", no, "2026", str(per), date, posted, verified, desc]))
        for acc, cc, dr, cr in rows:
            lines.append("\t".join(["L", acc, cc, str(dr), str(cr), "0001", "", "", desc]))
    out = subprocess.run(["mono", os.environ["VOUCHER_SETUP"]], input="\n".join(lines) + "\n",
                         capture_output=True, text=True, check=True).stdout
    assert out.strip() == str(len(VOUCHERS) + sum(len(v[6]) for v in VOUCHERS)), out


def signed_in():
    browser = Browser()
    page = sign_in(browser, "admin", "admin123")
    assert page.url.endswith("/ISHerp_GL.aspx"), page.url
    return browser


def click(browser, page, button, **values):
    """Posts the form with the given control values by clicking a button."""
    return browser.post(page, {page.name_of(k): v for k, v in values.items()}, button=page.name_of(button))


def report(browser, page):
    """The text of the report the page opened through showAlert(key), as the viewer shows it."""
    keys = re.findall(r"showAlert\('([^']*)'\)", page.text)
    assert keys, re.findall(r'_lblMessage"[^>]*>([^<]*)<', page.text)
    key = keys[-1]
    return html.unescape(re.sub(r"<[^>]+>", " ", browser.get("ReportViewer.aspx?key=" + key).text))


def grid_rows(page, grid):
    """The cell texts of each data row of a grid."""
    start = page.text.find('_' + grid + '"')
    body = page.text[start:page.text.find("</table>", start)]
    rows = re.findall(r'<tr[^>]*class="[^"]*rg(?:Alt)?Row[^"]*"[^>]*>(.*?)</tr>', body, re.S)
    return [[html.unescape(re.sub(r"<[^>]+>", "", c)).strip() for c in re.findall(r"<td[^>]*>(.*?)</td>", r, re.S)] for r in rows]


CURRENCIES = "GL/ForeginCurrencyRate.aspx?MnuCode=010111"


def second_currency(browser, code, title, number, rates):
    """Enters a currency and its reporting-currency number on the currency screen (unless it is
    there), then for each currency rates names (the base one too) its rates to reporting
    currencies 1, 2... in every period, on its Period-wise rates tab."""
    page = browser.get(CURRENCIES)
    if ">%s<" % code not in page.text:
        page = click(browser, browser.post(page, button=page.name_of("Top_New")), "Top_Save", Txt_Code=code,
                     Txt_description=title, Txt_FRAC_NAME="Cent", Txt_CR_SYMBOL="$", Num_REP_CURRNO=str(number))
        assert sql("SELECT CR_REP_CURRNO FROM GL_CURRRATE WHERE CR_CODE = '%s'" % code) == [[str(number)]]
    for currency, values in rates.items():
        page = browser.get(CURRENCIES)
        index = re.search(r'data-index="(\d+)"(?:(?!</tr>).)*>%s<' % currency, page.text, re.S).group(1)
        grid = page.name_of("RadGrid1")
        page = browser.post(page, {"__EVENTTARGET": grid, "__EVENTARGUMENT": "RowClick:" + index, grid: index})
        page = browser.post(page, button=page.name_of("Top_Edit"))
        off = page.disabled()
        boxes = {n: values[int(n[-1]) - 1] for n, _, _, _ in page.fields
                 if "RadGridCtype" in n and re.search(r"TXT_CURR\d$", n) and int(n[-1]) <= len(values) and n not in off}
        browser.post(page, boxes, button=page.name_of("Top_Save"))
