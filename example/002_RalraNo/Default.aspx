<%@ Page Language="C#" %>
<%@ Register Assembly="002_RalraNo" Namespace="RalraNo" TagPrefix="r" %>
<script runat="server">
    protected void Page_Load(object sender, EventArgs e)
    {
        int page;
        if (!int.TryParse(Request.QueryString["page"], out page))
        {
            page = 1;
        }
        Pager.Bind(page, 5, 23, null, "page");
        Message.Text = Request.QueryString["msg"];
    }
</script>
<html>
<body>
    <form runat="server">
        <r:PageControl ID="Pager" runat="server" />
        <r:Prompt ID="Message" runat="server" />
    </form>
</body>
</html>
