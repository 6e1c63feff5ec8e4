<%@ Control Language="C#" Inherits="Obdetec.Cubed.Desktop.SearchResultsControl" %>
<asp:GridView ID="ResultsView" runat="server" AutoGenerateColumns="false" DataKeyNames="ID">
    <Columns>
        <asp:BoundField DataField="SearchName" HeaderText="Name" />
        <asp:BoundField DataField="SearchAddInName" HeaderText="Search" />
        <asp:BoundField DataField="SearchDescription" HeaderText="Description" />
        <asp:TemplateField HeaderText="Open in">
            <ItemTemplate>
                <asp:ImageButton ID="Result1" runat="server" ImageUrl='<%# Eval("Result1ImageUrl") %>' CommandArgument='<%# Eval("Result1ID") %>' Visible='<%# Eval("Result1Visible") %>' OnCommand="ResultViewer_Command" />
                <asp:ImageButton ID="Result2" runat="server" ImageUrl='<%# Eval("Result2ImageUrl") %>' CommandArgument='<%# Eval("Result2ID") %>' Visible='<%# Eval("Result2Visible") %>' OnCommand="ResultViewer_Command" />
                <asp:ImageButton ID="Result3" runat="server" ImageUrl='<%# Eval("Result3ImageUrl") %>' CommandArgument='<%# Eval("Result3ID") %>' Visible='<%# Eval("Result3Visible") %>' OnCommand="ResultViewer_Command" />
                <asp:ImageButton ID="Result4" runat="server" ImageUrl='<%# Eval("Result4ImageUrl") %>' CommandArgument='<%# Eval("Result4ID") %>' Visible='<%# Eval("Result4Visible") %>' OnCommand="ResultViewer_Command" />
                <asp:ImageButton ID="Result5" runat="server" ImageUrl='<%# Eval("Result5ImageUrl") %>' CommandArgument='<%# Eval("Result5ID") %>' Visible='<%# Eval("Result5Visible") %>' OnCommand="ResultViewer_Command" />
                <asp:ImageButton ID="Result6" runat="server" ImageUrl='<%# Eval("Result6ImageUrl") %>' CommandArgument='<%# Eval("Result6ID") %>' Visible='<%# Eval("Result6Visible") %>' OnCommand="ResultViewer_Command" />
                <asp:ImageButton ID="Result7" runat="server" ImageUrl='<%# Eval("Result7ImageUrl") %>' CommandArgument='<%# Eval("Result7ID") %>' Visible='<%# Eval("Result7Visible") %>' OnCommand="ResultViewer_Command" />
                <asp:ImageButton ID="Result8" runat="server" ImageUrl='<%# Eval("Result8ImageUrl") %>' CommandArgument='<%# Eval("Result8ID") %>' Visible='<%# Eval("Result8Visible") %>' OnCommand="ResultViewer_Command" />
                <asp:ImageButton ID="Result9" runat="server" ImageUrl='<%# Eval("Result9ImageUrl") %>' CommandArgument='<%# Eval("Result9ID") %>' Visible='<%# Eval("Result9Visible") %>' OnCommand="ResultViewer_Command" />
                <asp:ImageButton ID="Result10" runat="server" ImageUrl='<%# Eval("Result10ImageUrl") %>' CommandArgument='<%# Eval("Result10ID") %>' Visible='<%# Eval("Result10Visible") %>' OnCommand="ResultViewer_Command" />
            </ItemTemplate>
        </asp:TemplateField>
    </Columns>
</asp:GridView>
