<%@ WebHandler Language="C#" CodeBehind="Upload_AllFiles.ashx.cs" Class="BigBigData.Upload_AllFiles" %>
