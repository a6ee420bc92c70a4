// The namespaces that forms import for shared rules and validation models.
namespace ControlledGoods.Validation.Rules
{
}

namespace ControlledGoods.Validation.ValidationModels
{
}
