<%@ Page Language="C#" CodeFile="OptionValueCalculator.aspx.cs" Inherits="OptionValueCalculator" %>
<!-- #include file="OptionValueCalculator.inc" -->
