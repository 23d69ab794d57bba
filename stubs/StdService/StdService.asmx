<%-- Stand-in for the business web service StdService.asmx; its code is StdService.cs. --%>
<%@ WebService Language="C#" Class="StdServiceStub.StdService, StdServiceStub" %>
