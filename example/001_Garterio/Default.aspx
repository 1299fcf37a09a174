<%@ Page Language="C#" %>
<%@ Register Assembly="001_Garterio" Namespace="Garterio" TagPrefix="g" %>
<script runat="server">
    protected void Page_Load(object sender, EventArgs e)
    {
        int page;
        if (!int.TryParse(Request.QueryString["page"], out page))
        {
            page = 1;
        }
        Pager.Count = 23;
        Pager.PageSize = 5;
        Pager.PageCount = 0;
        Pager.PageIndex = page;
        Message.Text = Request.QueryString["msg"];
    }
</script>
<html>
<body>
    <form runat="server">
        <g:PageControl ID="Pager" runat="server" />
        <g:Alert ID="Message" runat="server" />
    </form>
</body>
</html>
