// Stands in for Syncfusion.Maui.Scheduler: SfScheduler with its views, mappings and Tapped.
using System.Collections;
using System.Collections.ObjectModel;

namespace Syncfusion.Maui.Scheduler
{
    /// <summary>
    /// Draws nothing here, unlike Syncfusion's scheduler; only Tap raises Tapped.
    /// </summary>
    public class SfScheduler : View
    {
        public object? AppointmentsSource { get; set; }
        public DateTime MinimumDateTime { get; set; }
        public SchedulerDaysView DaysView { get; set; } = new();
        public SchedulerAppointmentMapping AppointmentMapping { get; set; } = new();
        public SchedulerResourceView ResourceView { get; set; } = new();
        public event EventHandler<SchedulerTappedEventArgs>? Tapped;

        /// <summary>A tap at a time (the device's finger): the args carry the source objects whose mapped start and end hold it, or null for an empty slot.</summary>
        public void Tap(DateTime date)
        {
            var hits = (AppointmentsSource as IEnumerable)?.Cast<object>()
                .Where(a => Get(a, AppointmentMapping.StartTime) is DateTime s && Get(a, AppointmentMapping.EndTime) is DateTime e && s <= date && date < e).ToList();
            Tapped?.Invoke(this, new(hits?.Count > 0 ? hits.AsReadOnly() : null, date));
        }

        static object? Get(object item, string? path) => path == null ? null : item.GetType().GetProperty(path)?.GetValue(item);
    }

    public class SchedulerTappedEventArgs(ReadOnlyCollection<object>? appointments, DateTime? date) : EventArgs
    {
        public ReadOnlyCollection<object>? Appointments { get; } = appointments;
        public DateTime? Date { get; } = date;
    }

    public class SchedulerDaysView
    {
        public double StartHour { get; set; }
        public double EndHour { get; set; } = 24;
        public bool ShowCurrentTimeIndicator { get; set; }
        public double TimeIntervalHeight { get; set; }
    }

    public class SchedulerAppointmentMapping
    {
        public string? StartTime { get; set; }
        public string? EndTime { get; set; }
        public string? Subject { get; set; }
        public string? Location { get; set; }
        public string? Notes { get; set; }
        public string? Background { get; set; }
        public string? ResourceIds { get; set; }
    }

    public class SchedulerResourceView
    {
        public object? Resources { get; set; }
        public SchedulerResourceMapping Mapping { get; set; } = new();
    }

    public class SchedulerResourceMapping
    {
        public string? Name { get; set; }
        public string? Id { get; set; }
        public string? Background { get; set; }
        public string? Foreground { get; set; }
    }
}
