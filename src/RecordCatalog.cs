/*
 * Holds catalogue entries read from a text file of records and finds them by name, with or without
 * a matching key; LoadFile replaces the whole list from the first three fields of each record.
 */
using System;
using System.Collections.Generic;
using System.Text;
using static Resources2;

internal sealed class RecordCatalog
{
    private List<CatalogEntry> items = new List<CatalogEntry>();

    public RecordCatalog()
    {
    }

    /// <summary>
    /// Returns the live list, so changes by the caller change the catalogue.
    /// </summary>
    public List<CatalogEntry> GetItems()
    {
        return items;
    }

    /// <summary>
    /// Returns the first entry, in list order, for which candidate.Key != key is false and
    /// Name.Equals(name) holds; entry is null when none matches.
    /// </summary>
    public Boolean FindItem(CatalogKey key, System.String name, out CatalogEntry entry)
    {
        foreach (CatalogEntry candidate in items)
        {
            if (candidate.Key != key)
            {
                continue;
            }

            if (candidate.Name.Equals(name))
            {
                entry = candidate;
                return true;
            }
        }

        entry = null;
        return false;
    }

    public Boolean FindByName(System.String name, out CatalogEntry entry)
    {
        foreach (CatalogEntry candidate in items)
        {
            if (candidate.Name.Equals(name))
            {
                entry = candidate;
                return true;
            }
        }

        entry = null;
        return false;
    }

    public void LoadFile(System.String path)
    {
        // The list is emptied before the file opens, so a path that fails to open leaves the
        // catalogue empty.
        items.Clear();
        using (System.IO.StreamReader reader = new System.IO.StreamReader(path, Encoding.GetEncoding(GetString(-855410144))))
        {
            using (RecordReader recordReader = new RecordReader(reader))
            {
                System.Collections.Generic.List<System.String> fields;
                while ((fields = recordReader.ReadRecord()) != null)
                {
                    // Drops records whose first field starts with the Resources2 string, plus
                    // empty and one-field records; fields past the third are ignored.
                    if (fields.Count <= 0 || !fields[0].StartsWith(GetString(-855418712)))
                    {
                        // A record with exactly two fields has an empty third field.
                        if (fields.Count >= 2)
                        {
                            // A row that makes the CatalogEntry constructor throw is dropped and
                            // reading goes on.
                            try
                            {
                                CatalogEntry entry = new CatalogEntry(fields[0], fields[1], (fields.Count > 2) ? fields[2] : System.String.Empty);
                                items.Add(entry);
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                }
            }
        }
    }

    public void SaveFile(System.String path)
    {
    }
}
