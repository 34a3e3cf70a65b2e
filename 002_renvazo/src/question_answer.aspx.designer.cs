namespace renvazo
{
	public partial class manage_question_answer
	{
		protected global::System.Web.UI.HtmlControls.HtmlForm form1;
		protected global::System.Web.UI.WebControls.TextBox Username;
		protected global::System.Web.UI.WebControls.TextBox Question;
		protected global::System.Web.UI.WebControls.DropDownList Classname;
		protected global::System.Web.UI.WebControls.TextBox Answer;
	}
}
