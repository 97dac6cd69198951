/*
 * Declares two empty attribute subclasses, each tagged with the first, inheriting everything from
 * SkipAttribute and SkipRenameAttribute.
 */
using Beebyte.Obfuscator;
using Newtonsoft.Json;

namespace PELTARO
{
    [PELTAROObfuscationSkip]
    public class PELTAROObfuscationSkip : SkipAttribute
    {

    }

    [PELTAROObfuscationSkip]
    public class PELTAROObfuscationSkipRename : SkipRenameAttribute
    {

    }
}
