namespace Lottery.Entity.Template
{
    /// <summary>
    /// How a template is used; stored as its number.
    /// </summary>
    public enum TemplateMethodType
    {
    }
}
