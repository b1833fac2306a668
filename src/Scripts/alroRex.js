// alroRex client functions called by the pages (report viewer, licence messages, toolbar).

// Folder of the application, taken from this script's own address.
var alroRexRoot = (function () {
    var scripts = document.getElementsByTagName('script');
    var src = scripts[scripts.length - 1].src;
    return src.substring(0, src.toLowerCase().lastIndexOf('scripts/alrorex.js'));
})();

// Opens the report viewer on the report kept under key.
function showAlert(key) {
    if (!key) return;
    window.open(alroRexRoot + 'ReportViewer.aspx?key=' + encodeURIComponent(key), '_blank');
}

// Licence key does not match: sign-in is refused.
function xpireypopup(days) {
    alert('Your licence is not valid or has expired. Please contact your vendor.');
}

// Licence expires within a few days.
function xpopup(days) {
    var d = Math.floor(parseFloat(days));
    if (d > 0)
        alert('Your licence expires in ' + d + ' day(s).');
    else
        alert('Your licence has expired.');
}

// Called by the toolbar after each postback; the toolbar needs no restyling here.
function verticalTextColor() {
}
