/*
 * Entity Framework 6 entity for a general element: a GeneralElementType code with a Description,
 * one slot each for text, bool, date and number values, and ValidFields. Every value slot except
 * TextValue is a nullable value type, so an unused slot reads null.
 */
namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation
{
    using EntityFramework.Utilities;
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    using System.Data.Entity.Validation;

    public partial class efGeneralElement
    {
        public int GeneralElementType { get; set; }
        public string TextValue { get; set; }
        public string Description { get; set; }
        public Nullable<bool> BoolValue { get; set; }
        public Nullable<System.DateTime> DateValue { get; set; }
        public Nullable<int> ValidFields { get; set; }
        public Nullable<long> NumberValue { get; set; }
    }
}
