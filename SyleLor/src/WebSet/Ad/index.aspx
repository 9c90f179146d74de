<%@ Page Language="C#" Inherits="SyleLor.SyleLor_Manager.WebSet.Ad.index" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>图片播放</title>
</head>
<body>
    <form id="form1" runat="server">
        <p><a href="AddFrm.aspx">增加图片播放</a></p>
        <table class="TableBorder" width="100%">
            <tr class="TableHeader">
                <td>播放名称</td><td>图片宽度</td><td>图片高度</td><td>播放样式文件</td><td>操作</td>
            </tr>
            <asp:Repeater ID="RepMain" runat="server">
                <ItemTemplate>
                    <tr class="Linetr1">
                        <td><%# Eval("AdName") %></td>
                        <td><%# Eval("PicW") %></td>
                        <td><%# Eval("PicH") %></td>
                        <td><%# Eval("ExeFile") %></td>
                        <td>
                            <a href="PicList.aspx?Adid=<%# Eval("AdID") %>">图片</a>
                            <a href="EditFrm.aspx?Adid=<%# Eval("AdID") %>">编辑</a>
                            <asp:LinkButton ID="CodeBtn" runat="server" CommandName='<%# Eval("AdID") %>' CommandArgument="1">调用代码</asp:LinkButton>
                            <asp:LinkButton ID="DelBtn" runat="server" CommandName='<%# Eval("AdID") %>' CommandArgument="0" OnClientClick="return confirm('确定删除该图片播放及其图片吗？');">删除</asp:LinkButton>
                        </td>
                    </tr>
                </ItemTemplate>
            </asp:Repeater>
        </table>
        <webdiyer:AspNetPager ID="AspNetPager1" runat="server" PageSize="10" OnPageChanged="AspNetPager1_PageChanged" />
        <p><asp:Literal ID="Literal1" runat="server" /></p>
    </form>
</body>
</html>
