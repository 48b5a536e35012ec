/*
 * Plain settable holder for one appointment's time span, descriptive text fields, fill brush and
 * resource list, with no behavior of its own.
 */
using System.Collections.ObjectModel;

namespace Dorrimex.Maui.DTOs
{
    public class AppointmentDTO
    {
        public Guid Oid { get; set; }
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public String Service { get; set; }
        public String Staff { get; set; }
        public String Detail { get; set; }
        public String Customer { get; set; }
        public Brush Background { get; set; }
        /// <summary>
        /// The list is typed as object and is observable, so bound views see items added after it
        /// is assigned.
        /// </summary>
        public ObservableCollection<object> Resources { get; set; }
    }
}
