"""Drives the running site as a browser would: keeps cookies, follows redirects, reads a page's
form and posts it back with its view state, control values and __EVENTTARGET."""
import html
import os
import http.cookiejar
import re
import urllib.error
import urllib.parse
import urllib.request
from html.parser import HTMLParser

BASE = os.environ.get("ALROREX_URL", "http://127.0.0.1:8080/")


class _NoRedirect(urllib.request.HTTPRedirectHandler):
    def redirect_request(self, req, fp, code, msg, headers, newurl):
        return None


class _FormParser(HTMLParser):
    """Collects the named inputs, selects and textareas of the page, in order."""

    def __init__(self):
        super().__init__(convert_charrefs=True)
        self.action = None
        self.fields = []  # (name, type, value, checked)
        self._select = None
        self._textarea = None

    def handle_starttag(self, tag, attrs):
        a = dict(attrs)
        if tag == "form" and self.action is None:
            self.action = a.get("action", "")
        elif tag == "input" and a.get("name"):
            self.fields.append((a["name"], (a.get("type") or "text").lower(), a.get("value") or "", "checked" in a))
        elif tag == "select" and a.get("name"):
            self._select = [a["name"], None, None]
        elif tag == "option" and self._select is not None:
            value = a.get("value", "")
            if self._select[1] is None:
                self._select[1] = value
            if "selected" in a:
                self._select[2] = value
        elif tag == "textarea" and a.get("name"):
            self._textarea = [a["name"], ""]

    def handle_data(self, data):
        if self._textarea is not None:
            self._textarea[1] += data

    def handle_endtag(self, tag):
        if tag == "select" and self._select is not None:
            name, first, selected = self._select
            self.fields.append((name, "select", selected if selected is not None else (first or ""), True))
            self._select = None
        elif tag == "textarea" and self._textarea is not None:
            self.fields.append((self._textarea[0], "textarea", re.sub(r"^\r?\n", "", self._textarea[1]), True))
            self._textarea = None


class Page:
    def __init__(self, url, status, text):
        self.url = url
        self.status = status
        self.text = text
        parser = _FormParser()
        parser.feed(text)
        self.action = parser.action
        self.fields = parser.fields

    def form_values(self):
        """What the browser sends by itself: hidden and text inputs, checked boxes, selects."""
        values = {}
        for name, kind, value, checked in self.fields:
            if kind in ("submit", "button", "image", "reset", "file"):
                continue
            if kind in ("checkbox", "radio") and not checked:
                continue
            values[name] = value if kind not in ("checkbox", "radio") else (value or "on")
        return values

    def disabled(self):
        """The names of the fields and buttons the page shows disabled: a browser neither sends
        nor clicks them."""
        return set(re.findall(r'<(?:input|select|textarea)\b(?=[^>]*\bdisabled\b)[^>]*\bname="([^"]+)"', self.text))

    def name_of(self, control_id):
        """The posted name of the control whose ID is control_id (its UniqueID)."""
        for name, _, _, _ in self.fields:
            if name == control_id or name.endswith("$" + control_id):
                return name
        raise KeyError(control_id)

    def postback_target(self, control_id):
        """The __EVENTTARGET of a LinkButton (or other control posting back by script)."""
        for target in re.findall(r"__doPostBack\('([^']*)'", html.unescape(self.text)):
            if target == control_id or target.endswith("$" + control_id):
                return target
        raise KeyError(control_id)

    def visible_menus(self):
        """The six-digit menu codes of the elements with id ..._NNNNNN shown with display:block."""
        codes = set()
        for tag in re.findall(r"<[a-zA-Z]+\s[^>]*>", self.text):
            m = re.search(r'\bid="[^"]*_(\d{6})"', tag)
            if m and re.search(r'style="[^"]*display:\s*block', tag):
                codes.add(m.group(1))
        return codes


class Browser:
    def __init__(self, base=BASE):
        self.base = base
        self.jar = http.cookiejar.CookieJar()
        self.opener = urllib.request.build_opener(urllib.request.HTTPCookieProcessor(self.jar), _NoRedirect)
        self.history = []

    def open(self, url, data=None, headers=None):
        url = urllib.parse.urljoin(self.base, url)
        self.history = []
        for _ in range(10):
            req = urllib.request.Request(url, data=data, headers=headers or {})
            try:
                with self.opener.open(req, timeout=300) as resp:
                    return Page(resp.geturl(), resp.status, resp.read().decode("utf-8", "replace"))
            except urllib.error.HTTPError as e:
                if e.code in (301, 302, 303, 307) and e.headers.get("Location"):
                    self.history.append(url)
                    url = urllib.parse.urljoin(url, e.headers["Location"]).replace(" ", "%20")
                    data, headers = None, None
                    continue
                return Page(url, e.code, e.read().decode("utf-8", "replace"))
        raise RuntimeError("too many redirects from " + url)

    def get(self, path):
        return self.open(path)

    def post(self, page, values=None, target=None, button=None, headers=None):
        """Posts page's form back: target fills __EVENTTARGET, button names the submit button.
        As in a browser, a disabled control is neither clicked, typed into nor sent."""
        off = page.disabled()
        assert not off & ({button, target} | set(values or {})), "disabled: %s" % (off & ({button, target} | set(values or {})))
        form = page.form_values()
        if target is not None:
            form["__EVENTTARGET"] = target
            form["__EVENTARGUMENT"] = ""
        if button is not None:
            form[button] = dict((n, v) for n, _, v, _ in page.fields).get(button, button)
        form.update(values or {})
        form = dict((k, v) for k, v in form.items() if k not in off)
        url = urllib.parse.urljoin(page.url, html.unescape(page.action or "")) if page.action else page.url
        hdrs = {"Content-Type": "application/x-www-form-urlencoded"}
        hdrs.update(headers or {})
        return self.open(url, urllib.parse.urlencode(form).encode(), hdrs)


def sign_in(browser, user, password, past_licence_check=True):
    """Signs in through Login.aspx; past_licence_check adds the test run's header that lets
    the request past the licence check."""
    page = browser.get("Login.aspx")
    values = {page.name_of("txtLogin"): user, page.name_of("txtPassword"): password}
    headers = {"X-Test-SignIn": "1"} if past_licence_check else None
    return browser.post(page, values, target=page.postback_target("btnSignIn"), headers=headers)
