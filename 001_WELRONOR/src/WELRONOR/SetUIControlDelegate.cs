/*
 * Defines a void callback signature that takes a single object argument.
 */
namespace WELRONOR
{
    public delegate void SetUIControlDelegate(object values);
}
