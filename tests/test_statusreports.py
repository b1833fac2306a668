"""GL status reports: each screen, opened by its menu code, prints the rows it reads, as the
report viewer shows them."""
import re

import pytest

from ledger import CASH, click, put_vouchers, report, signed_in, sql


@pytest.fixture(scope="module")
def admin():
    put_vouchers()
    sql("INSERT IGNORE INTO GL_YEAREND (YR_CO_CODE, YR_YEAR, YR_DESC, YR_STATUS, YR_EXECUTED, YR_CLOSED_PKG, YR_NO_OF_PER, YR_YEARFORMAT, YR_CREATEDBY, YR_CREATEDWHEN) "
        "VALUES ('0001', '2024', '', '0', '1', '0', 12, '####-##', 'admin', NOW())")
    sql("INSERT IGNORE INTO GL_SECMASTER (SM_CO_CODE, SM_SITE_CODE, SM_SECCOA_CODE, SM_TITLE) VALUES ('0001', '0001', 'ZR', 'Relation chart'); "
        "INSERT IGNORE INTO GL_SECDETAIL (SD_CO_CODE, SD_SITE_CODE, SD_SECCOA_CODE, SD_SECACC_CODE, SD_TITLE, SD_LVL, SD_TYPE) "
        "VALUES ('0001', '0001', 'ZR', '0101', 'Related cash code', 2, '2'), ('0001', '0001', 'ZR', '0102', 'Spare code', 2, '2'); "
        "INSERT IGNORE INTO GL_COARELATIONS (CO_CODE, COA_CODE, SEC_CODE, SECDTL_CODE) VALUES ('0001', '%s', 'ZR', '0101')" % CASH)
    yield signed_in()
    sql("DELETE FROM GL_YEAREND WHERE YR_CO_CODE = '0001' AND YR_YEAR = '2024'")


# 78. Secondary-COA relation

def test_secondary_coa_relation_prints_the_related_codes_and_the_unrelated_ones(admin):
    page = admin.get("GL/SecondaryCOARelation.aspx?MnuCode=010629")
    text = report(admin, click(admin, page, "PreviewBtn"))
    assert "SecCOAReltionRpt" in text and "SecRelData" in text
    assert re.search(CASH + r"\s+Cash in Hand\s+ZR\s+Relation chart\s+0101\s+Related cash code\s", text) and "Spare code" not in text
    page = admin.post(page, {page.name_of("NoRelationCOA"): "on"}, target=page.name_of("NoRelationCOA"))
    text = report(admin, click(admin, page, "PreviewBtn"))
    assert "NoRltnCOARpt" in text and "ZR  0102  Spare code" in text and "Related cash code" not in text


# 80. Year-end status

def test_year_end_status_prints_the_years_of_a_range_and_their_status(admin):
    page = admin.get("GL/YearEndStatus.aspx?MnuCode=010631")
    page = admin.post(page, {page.name_of("RBCC"): "1"}, target=page.name_of("RBCC"))
    text = report(admin, click(admin, page, "Previewbtn", Fromtb="2024", Totextb="2025"))
    assert "YearEndStatusRpt" in text and "YearEndStatus" in text
    assert re.search(r"\s2024\s+12\s+1\s+Closed\s", text) and not re.search(r"\s2026\s", text)
    page = click(admin, admin.get("GL/YearEndStatus.aspx?MnuCode=010631"), "Previewbtn")
    assert re.search(r"\s2026\s+12\s+[01]\s+(Open|Closed)\s", report(admin, page))


def test_year_end_status_refuses_a_reversed_range(admin):
    page = admin.get("GL/YearEndStatus.aspx?MnuCode=010631")
    page = admin.post(page, {page.name_of("RBCC"): "1"}, target=page.name_of("RBCC"))
    page = click(admin, page, "Previewbtn", Fromtb="2026", Totextb="2024")
    assert "Invalid Year Range!" in page.text and "showAlert(" not in page.text


# 81. Preferences

def test_preference_report_prints_the_properties_of_all_programs(admin):
    page = admin.get("GL/PreferenceReport.aspx?MnuCode=010632")
    text = report(admin, click(admin, page, "btnPdf"))
    assert "PreferenceReport" in text and "RptPreferenceReport" in text
    assert re.search(r"00\s+REPORTS\s+Reports\s+FOOTER\s+Report footer text\s+T\s", text)
    assert "Post vouchers when saved" in text and "Show accounts with zero balance" in text
