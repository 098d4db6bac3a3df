/*
 * Describes a type by two settable strings: its type name and its assembly.
 */
using System;
using System.ComponentModel.Design;

namespace clipmon32.SDK
{
    public interface IFlatType
    {
        string Type { get; set;}
        string Assembly { get; set; }
    }
}
