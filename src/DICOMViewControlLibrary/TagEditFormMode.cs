/*
 * Enumerates New, Edit, Copy and Delete as the modes for tag editing.
 */
using System.Windows.Forms;

namespace DICOMViewControlLibrary
{
    public enum TagEditFormMode
{
    New,
    Edit,
    Copy,
    Delete
}
}
