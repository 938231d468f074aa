<%@ WebService Language="C#" Class="WsPventa.ws_pventa" %>
