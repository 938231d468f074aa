<%@ WebService Language="C#" Class="WsOrdenConsumo.wsordenconsumo" %>
