<%@ WebService Language="C#" Class="AuthService.UserService" %>
