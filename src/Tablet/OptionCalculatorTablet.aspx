<%@ Page Language="C#" CodeFile="~/Trading/OptionValueCalculator.aspx.cs" Inherits="OptionValueCalculator" %>
<!-- #include file="../Trading/OptionValueCalculator.inc" -->
