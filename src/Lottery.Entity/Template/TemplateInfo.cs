/*
 * Describes one page template as a flat record: its name and file path, an int template type, an
 * enum method type, a description, and its create and update dates. None of these members has any
 * logic.
 */
using System;

namespace Lottery.Entity.Template
{
    /// <summary>
    /// A page template file and its type.
    /// </summary>
    public class TemplateInfo
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string FilePath { get; set; }

        public int TemplateType { get; set; }

        public TemplateMethodType MethodType { get; set; }

        public string Descript { get; set; }

        public DateTime UpdateDate { get; set; }

        public DateTime CreateDate { get; set; }
    }
}
