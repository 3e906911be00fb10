/*
 * Callback mapping a ChildFormKind to the Type of form to create.
 */
using System;

namespace Syvoto.UniLock.Common.UnilockControls.Forms
{
    public delegate Type ResolveChildType(
        ChildFormKind kind);
}
