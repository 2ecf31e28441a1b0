/// <summary>
/// Holds one UI form's type, show mode, lucency type and IsClearReverseChange flag.
/// </summary>
internal class UIType
{
    public bool IsClearReverseChange;
    public UIFormsType UIForms_Type;
    public UIFormsShowMode UIForms_ShowMode;
    public UIFormsLucencyType UIForms_LucencyType;
}
