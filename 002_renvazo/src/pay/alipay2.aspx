<%@ Page Language="C#" Inherits="renvazo.pay_alipay" %>
