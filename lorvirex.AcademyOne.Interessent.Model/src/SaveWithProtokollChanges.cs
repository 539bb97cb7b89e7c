/*
 * Pairs an EF Core entry taken after saving with its state and property values captured before
 * saving. The before values must be read first, because SaveChanges resets the state to Unchanged
 * and the original values to the current ones.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;

namespace lorvirex.AcademyOne.Interessent.Model
{
    public class SaveWithProtokollChanges
    {
        public EntityEntry? EntryAfterSave { get; set; }
        public EntityState EntityStateBeforeSave { get; set; }
        public PropertyValues? CurrentValuesBeforeSave { get; set; }
        public PropertyValues? OriginalValuesBeforeSave { get; set; }
    }
}
