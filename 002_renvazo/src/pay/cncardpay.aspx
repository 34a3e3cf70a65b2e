<%@ Page Language="C#" Inherits="renvazo.pay_cncardpay" %>
