/*
 * Holds one screen's code, its security shell code and four action strings (new, edit, delete,
 * view). The constructor sets them once and they are exposed only through read-only properties, so
 * a mapping cannot change after it is built.
 */
using System.Security.Cryptography;

namespace alroRex
{
public class DravoliaMapping
{
    private string _screenCode;
    private string _secShellCode;
    private string _new;
    private string _edit;
    private string _delete;
    private string _view;
    /// <summary>
    /// Arguments are stored exactly as given, and none is checked for null or empty.
    /// </summary>
    public DravoliaMapping(string screenCode, string secShellCode, string newAction, string editAction, string deleteAction, string viewAction)
    {
        _screenCode = screenCode;
        _secShellCode = secShellCode;
        _new = newAction;
        _edit = editAction;
        _delete = deleteAction;
        _view = viewAction;
    }

    public string ScreenCode { get { return _screenCode; } }
    public string SecurityShellCode { get { return _secShellCode; } }
    public string New { get { return _new; } }
    public string Edit { get { return _edit; } }
    public string Delete { get { return _delete; } }
    public string View { get { return _view; } }
}
}
