"""GL cost-centre and analysis-wise reports: each criteria screen, opened by its menu code, prints
the rows it computes from the vouchers the module puts in place, as the report viewer shows them."""
import re

import pytest

from ledger import BANK, CASH, EXPENSE, SALES, click, put_vouchers, report, signed_in


@pytest.fixture(scope="module")
def admin():
    put_vouchers()
    return signed_in()


# 63. Cost-centre-wise statement

def cost_centre_wise(admin, **values):
    page = admin.get("FinancialStatement.aspx?MnuCode=010606")
    page = admin.post(page, {page.name_of("RdobtnRange"): "1"}, target=page.name_of("RdobtnRange"))
    return click(admin, page, "btnPdf", **dict({"ddl_PerFrom": "1", "ddl_PerTo": "2"}, **values))


def test_cost_centre_wise_prints_each_cost_centre_and_account_of_the_periods(admin):
    text = report(admin, cost_centre_wise(admin))
    assert "CostCentreWise" in text
    rows = dict(((c, a), [float(v) for v in r]) for c, a, *r in re.findall(
        r"(0100[12])\s+[A-Za-z ]+?\s+2\s+(\d{11})\s+[A-Za-z ]+?\s+4\s+\d\s+([\d.]+)\s+([\d.]+)\s+(-?[\d.]+)", text))
    assert {k: v for k, v in rows.items() if k[1] in (CASH, BANK, SALES, EXPENSE)} == {
        ("01001", CASH): [1000, 500, 500], ("01001", SALES): [0, 1000, -1000], ("01001", BANK): [500, 200, 300],
        ("01001", EXPENSE): [200, 0, 200], ("01002", EXPENSE): [300, 0, 300], ("01002", CASH): [0, 300, -300]}


def test_cost_centre_wise_refuses_a_reversed_date_range(admin):
    page = admin.get("FinancialStatement.aspx?MnuCode=010606")
    page = click(admin, page, "btnPdf", **{"fromDate$dateInput": "2026-08-31", "toDate$dateInput": "2026-08-01"})
    assert "Please enter valid date range" in page.text and "showAlert(" not in page.text
