namespace ControlledGoods.App.Services;

using System = global::System;

/// <summary>
/// The kind of a line or piece in a side-by-side diff of two contents.
/// </summary>
[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.0.1.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
public enum ChangeType
{
    Unchanged = 0,
    Deleted = 1,
    Inserted = 2,
    Imaginary = 3,
    Modified = 4,
}
