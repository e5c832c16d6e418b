<%@ Page Language="C#" AutoEventWireup="true" CodeFile="Excel_Export.aspx.cs" Inherits="Reports_Excel_Export" %>
