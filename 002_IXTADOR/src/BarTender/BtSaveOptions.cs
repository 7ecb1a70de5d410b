/*
 * Enum values 0, 1 and 2 are passed to Quit and Close to choose whether to prompt, discard or save
 * changes.
 */
using System;
using System.Runtime.InteropServices;

namespace BarTender
{
    [Guid("D58562C1-E51B-11cf-8941-00A024A9083F")]
    [TypeLibType(4160)]
    public enum BtSaveOptions
    {
        btPromptSave,
        btDoNotSaveChanges,
        btSaveChanges
    }
}
