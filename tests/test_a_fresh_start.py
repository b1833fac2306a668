"""Right after the start, several users open their first screens at once. Named to run first
(pytest takes the files in name order), while the program has served only its sign-in page."""
import threading

from helpers import Browser, sign_in

SCREENS = ["GL/Cities.aspx?MnuCode=010108", "GL/Designation.aspx?MnuCode=010123",
           "GL/IPaymentSection.aspx?MnuCode=010124", "GL/Parties.aspx?MnuCode=010125"]


def test_first_requests_at_once_leave_every_screen_answering():
    browsers = [Browser() for _ in range(16)]
    for browser in browsers:
        assert sign_in(browser, "admin", "admin123").url.endswith("/ISHerp_GL.aspx")
    start = threading.Barrier(len(browsers))

    def first_request(browser, url):
        start.wait(timeout=60)
        browser.get(url)

    threads = [threading.Thread(target=first_request, args=(b, SCREENS[i % len(SCREENS)])) for i, b in enumerate(browsers)]
    for thread in threads:
        thread.start()
    for thread in threads:
        thread.join(timeout=300)
    for url in SCREENS:
        page = browsers[0].get(url)
        assert page.status == 200 and page.url.endswith(url), (url, page.status, page.text[:300])
