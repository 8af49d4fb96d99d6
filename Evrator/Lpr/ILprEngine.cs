/*
 * Plate-recognition engine descriptor; InheritedExport makes every implementer a MEF export.
 */
using System;
using System.ComponentModel.Composition;

namespace Evrator.Lpr {
    /// <summary>
    /// 车牌识别引擎接口
    /// </summary>
    [InheritedExport]
    public interface ILprEngine {
        Guid KeyGuid { get; }

        string Caption { get; }

        string Explain { get; }
    }
}
