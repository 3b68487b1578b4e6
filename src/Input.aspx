<%@ Page Title="Input" Language="C#" MasterPageFile="~/MasterPage.Master" AutoEventWireup="true" CodeBehind="Input.aspx.cs" Inherits="BigBigData.Input" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <input type="file" name="Filedata" />
    <button type="submit" formaction="Upload_AllFiles.ashx" formenctype="multipart/form-data">Upload</button>
</asp:Content>
