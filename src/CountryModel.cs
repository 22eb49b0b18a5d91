/*
 * Country whose equality and hash code both rest on CountryId alone, so two entries with different
 * names but the same id compare equal.
 */
using System;


    public class CountryModel : IEquatable<CountryModel>
    {
        public int CountryId { get; set; }
        public string CountryName { get; set; }

        public bool Equals(CountryModel other)
        {
            return CountryId == other.CountryId;
        }

        public override int GetHashCode()
        {
            return CountryId;
        }
    }
