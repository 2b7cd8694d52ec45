// The model files name this namespace in a using directive; it holds no type.
namespace Jason
{
}
