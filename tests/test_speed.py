"""The module pages keep their speed: a page opened again and again in one run takes about as
long at the end as at the start."""
import time

from helpers import Browser, sign_in

LOADS = 10
SPAN = 3


def test_gl_module_page_keeps_its_speed():
    browser = Browser()
    page = sign_in(browser, "admin", "admin123")
    assert page.url.endswith("/ISHerp_GL.aspx"), page.url

    times = []
    for _ in range(LOADS):
        start = time.monotonic()
        page = browser.get("ISHerp_GL.aspx")
        times.append(time.monotonic() - start)
        assert page.status == 200
        assert page.url.endswith("/ISHerp_GL.aspx"), page.url
        assert page.visible_menus()

    # the quickest of the last loads against the quickest of the first, so one slow load
    # (a collection, another program) decides nothing
    first, last = min(times[:SPAN]), min(times[-SPAN:])
    assert last < 1.25 * first, "load times (s): " + ", ".join("%.2f" % t for t in times)
