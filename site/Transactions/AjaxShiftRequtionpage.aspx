<%@ Page Language="C#" AutoEventWireup="true" CodeFile="AjaxShiftRequtionpage.aspx.cs" Inherits="Transactions_AjaxShiftRequtionpage" %>
