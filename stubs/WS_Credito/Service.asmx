<%@ WebService Language="C#" Class="WsCredito.Service" %>
