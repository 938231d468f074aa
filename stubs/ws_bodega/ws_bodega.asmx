<%@ WebService Language="C#" Class="WsBodega.ws_bodega" %>
