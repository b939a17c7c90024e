/*
 * Replaces Android's default typefaces at runtime by loading a font file from the app's assets and
 * writing it, via Java reflection, into a static field of Typeface. SetDefaultFont hands the
 * loaded typeface to replaceFont, which sets the static field with the given name. overrideFont
 * does the same below SDK 21, but from SDK 21 on it swaps the sSystemFontMap field for a map keyed
 * "serif". Reflection errors are caught and printed or ignored, not thrown.
 */
using System;

using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;

using Java.Lang.Reflect;

namespace FenneVio.Droid
{
    public class FontsOverride
    {
        public static void SetDefaultFont(Android.Content.Context context, String staticTypefaceFieldName,
                                   String fontAssetName)
    {
        Typeface regular = Typeface.CreateFromAsset(context.Assets, fontAssetName);
        replaceFont(staticTypefaceFieldName, regular);
    }

    protected static void replaceFont(String staticTypefaceFieldName,
            Typeface newTypeface)
    {
        try
        {
            Field StaticField = Java.Lang.Class.FromType(typeof(Typeface))
                    .GetDeclaredField(staticTypefaceFieldName);
            // Making the field accessible first lets Set write a non-public field; otherwise an
            // IllegalAccessException is caught below.
            StaticField.Accessible = (true);
            // The null target works because the field is static.
            StaticField.Set(null, newTypeface);
        }
        catch (Java.Lang.NoSuchFieldException e)
        {
            e.PrintStackTrace();
        }
        catch (Java.Lang.IllegalAccessException e)
        {
            e.PrintStackTrace();
        }
    }

    public static void overrideFont(Context context, String defaultFontNameToOverride,
            String customFontFileNameInAssets)
    {
        Typeface customFontTypeface = Typeface.CreateFromAsset(context.Assets, customFontFileNameInAssets);
        if ((int)Build.VERSION.SdkInt >= 21)
        {
            // This map replaces the whole field, so it holds only the "serif" entry.
            JavaDictionary<String, Typeface> newMap = new JavaDictionary<String, Typeface>();
            newMap.Add("serif", customFontTypeface);
            try
            {
                Field staticField = Java.Lang.Class.FromType(typeof(Typeface))
                        .GetDeclaredField("sSystemFontMap");
                staticField.Accessible = (true);
                staticField.Set(null, newMap);
            }
            catch (Java.Lang.NoSuchFieldException e)
            {
                e.PrintStackTrace();
            }
            catch (Java.Lang.IllegalAccessException e)
            {
                e.PrintStackTrace();
            }
        }
        else
        {
            try
            {
                Field staticField = Java.Lang.Class.FromType(typeof(Typeface))
                        .GetDeclaredField(defaultFontNameToOverride);
                staticField.Accessible = (true);
                staticField.Set(null, customFontTypeface);
            }
            catch (Java.Lang.Exception)
            {
            }
        }
    }
}
}
