// A kept seller, a line of the run's log, and a target of the run.
using System;

namespace Obsalin;

public class Lead
{
    public string Name { get; set; }

    public string Phone { get; set; }
}

public class Log
{
    public DateTime Time { get; set; }

    public string Message { get; set; }
}

public class LeadTarget
{
}
