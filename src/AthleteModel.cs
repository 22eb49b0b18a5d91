    /// <summary>
    /// Plain data holder for one athlete: numeric id, shirt number kept as a string, and first and
    /// last names.
    /// </summary>
    public class AthleteModel
    {
        public int AthleteId { get; set; }
        public string ShirtNumber { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }

    }
