// Stand-in for the Odin Inspector package (Sirenix.OdinInspector, Sirenix.Utilities,
// Sirenix.Serialization): its attributes only decorate the inspector, so here they hold what the
// scripts give them and do nothing; GlobalConfig<T> is a plain ScriptableObject base.
using System;
using UnityEngine;

namespace Sirenix.OdinInspector
{
    /// <summary>
    /// A designer's button in the inspector: the method is called on a press.
    /// </summary>
    public class ButtonAttribute : Attribute
    {
    }

    /// <summary>
    /// The inspector calls the named method after the designer changes the value.
    /// </summary>
    public class OnValueChangedAttribute : Attribute
    {
        public string MethodName;

        public OnValueChangedAttribute(string i_MethodName, bool i_IncludeChildren = false)
        {
            MethodName = i_MethodName;
        }
    }

    public class ReadOnlyAttribute : Attribute
    {
    }

    public class ShowInInspectorAttribute : Attribute
    {
    }

    public class InfoBoxAttribute : Attribute
    {
        public InfoBoxAttribute(string i_Message)
        {
        }
    }

    public class ListDrawerSettingsAttribute : Attribute
    {
        public string OnBeginListElementGUI;
        public string OnEndListElementGUI;
        public bool ShowPaging;
        public int NumberOfItemsPerPage;
    }

    public class PropertyOrderAttribute : Attribute
    {
        public PropertyOrderAttribute(float i_Order)
        {
        }
    }

    public class HideReferenceObjectPickerAttribute : Attribute
    {
    }

    public class HideMonoScriptAttribute : Attribute
    {
    }
}

namespace Sirenix.Utilities
{
    public class GlobalConfigAttribute : Attribute
    {
        public bool UseAsset;

        public GlobalConfigAttribute(string i_AssetPath)
        {
        }
    }

    public class GlobalConfig<T> : ScriptableObject where T : GlobalConfig<T>
    {
    }
}

namespace Sirenix.Serialization
{
    public class OdinSerializeAttribute : Attribute
    {
    }
}
