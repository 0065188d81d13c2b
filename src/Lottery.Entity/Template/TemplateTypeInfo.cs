namespace Lottery.Entity.Template
{
    /// <summary>
    /// A type of template.
    /// </summary>
    public class TemplateTypeInfo
    {
        public int Id { get; set; }

        public string Name { get; set; }
    }
}
