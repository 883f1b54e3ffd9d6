// Stand-in for the GroupWise client's type library (GroupwareTypeLibrary): the address-book entry and
// its named fields that MapContactItem reads. GroupWise itself can't be had; nothing here talks to it.
using System.Collections;
using System.Collections.Generic;

namespace GroupwareTypeLibrary
{
    /// <summary>
    /// One named value of an address-book entry.
    /// </summary>
    public class Field
    {
        public string Name { get; set; }
        public object Value { get; set; }
    }

    /// <summary>
    /// The fields of an address-book entry.
    /// </summary>
    public class Fields : IEnumerable
    {
        private readonly List<Field> fields = new List<Field>();

        public void Add(string name, object value)
        {
            fields.Add(new Field { Name = name, Value = value });
        }

        public IEnumerator GetEnumerator()
        {
            return fields.GetEnumerator();
        }
    }

    /// <summary>
    /// A contact of the GroupWise address book.
    /// </summary>
    public class AddressBookEntry
    {
        public AddressBookEntry()
        {
            Fields = new Fields();
        }

        public Fields Fields { get; private set; }
    }
}
