/*
 * Resolves localized text by walking two fallback chains: parent resources (dictionaries) and
 * parent locales. The constructor loads locales, resources and text values into in-memory
 * dictionaries. GetText asks FindText, which probes those dictionaries through LookupText, and
 * falls back to the caller's default or a bracketed key when nothing matches. Lookups ignore case
 * because keys are uppercased both when stored and when searched.
 */
using System;
using System.Collections.Generic;
using TeamWork.Core.Entities;

namespace TeamWork.Core
{
    public class Terminology
    {
        //============================================================
        // Private Fields
        //============================================================
        private Dictionary<string, string> terms;
        /// <summary>
        /// Maps an uppercased locale key to its id; a miss in FindText yields 0.
        /// </summary>
        private Dictionary<string, int> localeIds;
        /// <summary>
        /// Maps a locale id to its parent locale id, which is null at the root of a locale chain.
        /// </summary>
        private Dictionary<int, int?> localeParentIds;
        /// <summary>
        /// Maps a resource id to its parent resource id; FindText walks this upward from the
        /// requested dictionary.
        /// </summary>
        private Dictionary<int, int?> resourceParentIds;
        private const int STANDARD_DICTIONARY_ID = 1; // Standard.

        //============================================================
        // Public Methods
        //============================================================
        public Terminology()
        {
            Init();
        }

        public Terminology(List<AppLocale> locales, List<AppResource> resources, List<AppResourceText> textvalues) 
        {
            Init();
            foreach (AppLocale locale in locales) 
            {
                // Dictionary.Add throws ArgumentException on a duplicate, so two locales whose
                // keys differ only in case cannot both be loaded.
                localeIds.Add(locale.Key.ToUpper(), locale.Id.Value);
                localeParentIds.Add(locale.Id.Value, locale.ParentId);
            }

            foreach (AppResource resource in resources)
            {
                resourceParentIds.Add(resource.Id.Value, resource.ParentId);
            }

            foreach (AppResourceText textValue in textvalues)
            {
                // Must match the key LookupText builds. For example, class "Menu", key "Save",
                // locale 3 and resource 2 give "MENU~SAVE~3~2" once uppercased.
                string key = textValue.ClassName + "~" + textValue.TextKey + "~" + textValue.LocaleId.Value.ToString() + "~" + textValue.ResourceId.Value.ToString();
                terms.Add(key.ToUpper(), textValue.Value);
            }
        }

        /// <summary>
        /// Must run before any loading, since the constructors fill these dictionaries afterwards.
        /// </summary>
        protected void Init() 
        {
            localeIds = new Dictionary<string, int>();
            localeParentIds = new Dictionary<int, int?>();
            resourceParentIds = new Dictionary<int, int?>();
            terms = new Dictionary<string, string>();
        }

        public string GetText(string classKey, string resourceKey, string defaultText, int dictionaryId, string cultureKey) 
        {
            if (string.IsNullOrEmpty(classKey) || string.IsNullOrEmpty(resourceKey))
            {
                throw new Exception("Both classKey and resourceKey are required.");
            }

            string localizedText = FindText(classKey, resourceKey, dictionaryId, cultureKey);

            // With a null default, a resource key "Save" returns "[Save]", so a missing entry
            // shows up visibly instead of as empty text.
            if (localizedText != null)
                return localizedText;
            else if (defaultText != null)
                return defaultText;
            else
                return "[" + resourceKey + "]";
        }

        //============================================================
        // Protected Helpers
        //============================================================

        protected string FindText(string classKey, string resourceKey, int dictionaryId, string cultureKey) 
        {
            // Starting from the requested locale and climbing its parent chain, the method tries
            // the requested dictionary, then its ancestor resources, then the standard dictionary;
            // the first hit wins. cultureKey must not be null, since it is uppercased.
            int currentResourceId = dictionaryId;
            string localizedText = null;
            int localeId = 0;
            localeIds.TryGetValue(cultureKey.ToUpper(), out localeId);

            // An unknown culture key leaves 0 here, so the search starts at locale id 10 instead.
            if (localeId == 0)
            {
                localeId = 10;
            }

            while (localeId > 0)
            {
                while (currentResourceId > 0)
                {
                    localizedText = LookupText(currentResourceId, localeId, classKey, resourceKey);
                    if (localizedText == null)
                    {
                        int? currentParentResourceId = null;
                        resourceParentIds.TryGetValue(currentResourceId, out currentParentResourceId);
                        // A missing parent, or a resource that names itself as its parent, ends
                        // the resource walk.
                        if (currentParentResourceId != null && currentResourceId != currentParentResourceId)
                        {
                            currentResourceId = (int)currentParentResourceId;
                        }
                        else
                        {
                            localizedText = LookupText(STANDARD_DICTIONARY_ID, localeId, classKey, resourceKey);
                            // Zero ends the inner loop; any text found in the standard dictionary
                            // is caught by the check after it.
                            currentResourceId = 0;
                        }
                    }
                    else
                    {
                        break;
                    }
                }

                if (localizedText != null)
                {
                    break;
                }
                else
                {
                    int? parentLocaleId = null;

                    if (localeParentIds.ContainsKey(localeId))
                    {
                        parentLocaleId = localeParentIds[localeId];
                    }

                    if (parentLocaleId != null)
                    {
                        localeId = (int)parentLocaleId;
                        // Each parent locale restarts from the requested dictionary. For example,
                        // dictionary 5 is tried again in parent locale 3 before that locale's
                        // standard dictionary.
                        currentResourceId = dictionaryId;
                    }
                    else
                    {
                        // At the root locale, zero ends the outer loop after one last probe in
                        // locale 10.
                        localeId = 0;

                        // After a full resource walk currentResourceId is already 0, so this last
                        // probe goes to the standard dictionary.
                        if (currentResourceId == 0)
                        {
                            // The specified dictionary was not found do a search in the standard dictionary
                            currentResourceId = STANDARD_DICTIONARY_ID;
                        }
                        localizedText = LookupText(currentResourceId, 10, classKey, resourceKey);
                    }
                }
            }

            return localizedText;
        }

        protected string LookupText(int resourceId, int localeId, string className, string textKey) 
        {
            // The ids are concatenated as their ToString text, which keeps this key in step with
            // the one the constructor builds.
            string key = className + "~" + textKey + "~" + localeId + "~" + resourceId;
            string text = null;

            terms.TryGetValue(key.ToUpper(), out text);
            
            return text;
        }
    }
}
