<%-- Stand-in for the upload page beside StdService.asmx; its code is AcceptPhotos.cs. --%>
<%@ Page Language="C#" Inherits="StdServiceStub.AcceptPhotos" %>
