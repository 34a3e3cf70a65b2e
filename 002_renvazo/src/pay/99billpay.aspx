<%@ Page Language="C#" Inherits="renvazo.pay_99billpay" %>
