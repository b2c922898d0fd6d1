using System.Collections.Generic;
using System.IO;
using LanveLio.Euroglot;
using LanveLio.Euroglot.Types;
using Xunit;

namespace LanveLio.Tests
{
    /// <summary>
    /// The dictionary engine, created as Euroglot.InitLibrary creates it, over the data shipped
    /// next to Euroglot.exe; the languages are set directly (behind the licence wall).
    /// </summary>
    public class EngineTests
    {
        /// <summary>
        /// Language numbers as the engine takes them.
        /// </summary>
        const int English = 1, German = 3, Dutch = 0;

        static EuroglotLib CreateEngine()
        {
            EuroglotLib lib = Program.CreateEngine();
            lib.SourceLanguage = English;
            lib.TargetLanguage = German;
            return lib;
        }

        // The main window's settings by default: main dictionary, recognition, strict search,
        // expressions.
        static ActiveXDBs Dbs()
        {
            return new ActiveXDBs { MainDictsEnabled = true, MorphDictsEnabled = true, FullMatchEnabled = true, ExpressionsEnabled = true };
        }

        static EuroglotLookupData LookUp(EuroglotLib lib, string word, ActiveXDBs dbs)
        {
            // All candidate readings of the word are looked up together.
            return lib.Lookup(lib.AllAmbigu(word, dbs).ToArray(), dbs);
        }

        static List<string> Texts(IEnumerable<EuroglotWord> words)
        {
            List<string> texts = new List<string>();
            foreach (EuroglotWord w in words)
                texts.Add(w.Text);
            return texts;
        }

        [Fact]
        public void LookupOfAnAmbiguousWordGivesOneOverviewRowPerConcept()
        {
            EuroglotLib lib = CreateEngine();
            EuroglotLookupData d = LookUp(lib, "bank", Dbs());

            // Concept 107 comes from an expression. With expressions off, only 101 and 102 are
            // found.
            Assert.Equal(new uint[] { 101, 102, 107 }, d.ConceptNrs);
            EuroglotView view = lib.GetOverview(d, 1, -1, -1);
            Assert.Equal(3, view.Source.Count);
            Assert.Equal(102, view.Source[1].conceptID);
            Assert.Equal(new[] { "bank", "riverbank", "shore" }, Texts(view.Source[1]));
            Assert.Equal(new[] { "Bank", "Geldinstitut" }, Texts(view.Target[0]));
            Assert.Equal(new[] { "gesetzlicher Feiertag" }, Texts(view.Target[2]));
            Assert.Equal(1, view.Target.CurrentIndex);

            // The reading screen's row: source words, then the translations marked SIDE2.
            WordRow row = lib.GetOverviewRow(d, 1, Sides.ANAL);
            // The last word of the row is the translation, marked SIDE2.
            Assert.Equal(TransCode.SIDE2, row[row.Count - 1].TransCode);
            Assert.Equal("Ufer", row[row.Count - 1].Text);
        }

        [Fact]
        public void SearchOptionsChangeWhatIsFound()
        {
            EuroglotLib lib = CreateEngine();
            ActiveXDBs dbs = Dbs();

            Ambigu walked = lib.GetAmbigu("walked", dbs);
            // Found through recognition of an inflected form, not as written.
            Assert.False(walked.UnmodifiedLookup);
            LookupItem lemma = Assert.Single(walked.Items);
            Assert.Equal("walk", lemma.lemma);
            Assert.Equal(WordTypeID.verb_id, lemma.type);
            Assert.Contains("v1f0", lemma.formVariants);
            Assert.Equal(new uint[] { 104, 108 }, LookUp(lib, "walked", dbs).ConceptNrs);

            Assert.Empty(lib.AllAmbigu("xyzzy", dbs));

            // The options are turned off one after another, each on top of the last.
            dbs.ExpressionsEnabled = false;
            Assert.Equal(new uint[] { 101, 102 }, LookUp(lib, "bank", dbs).ConceptNrs);
            dbs.MorphDictsEnabled = false;
            // Without recognition, an inflected form is not found at all.
            Assert.Empty(lib.AllAmbigu("walked", dbs));
            dbs.FullMatchEnabled = false;
            // With strict search off, a different case still finds the word.
            Assert.Equal(new uint[] { 101, 102 }, LookUp(lib, "BANK", dbs).ConceptNrs);
        }

        [Fact]
        public void ThesaurusAndDetailedCardShowTheCurrentConcept()
        {
            EuroglotLib lib = CreateEngine();
            EuroglotLookupData d = LookUp(lib, "bank", Dbs());

            EuroglotView thesaurus = lib.GetThesaurus(d, 1, 2, -1);
            Assert.Equal(new[] { "bank", "riverbank", "shore" }, Texts(thesaurus.Source.ConvertAll(r => r[0])));
            Assert.Equal(new[] { "Ufer" }, Texts(thesaurus.Target[2]));
            Assert.Equal(1, thesaurus.Source.CurrentIndex);

            WordRow card = lib.GetDetailed(d, 0, 1, 2);
            Assert.Equal(new[] { TransCode.English, TransCode.Phonetic, TransCode.Translation, TransCode.Translation },
                card.ConvertAll(w => w.TransCode).ToArray());
            Assert.Equal("Geldinstitut", card[card.CurrentIndex].Text);
            Assert.Equal(2, card[card.CurrentIndex].FocusNumber);

            // No lookup data gives no view.
            Assert.Null(lib.GetThesaurus(null, 0, -1, -1));
            Assert.Null(lib.GetDetailed(null, 0, -1, -1));
        }

        [Fact]
        public void SurroundingsListTheAlphabeticalNeighbours()
        {
            EuroglotLib lib = CreateEngine();

            MonitorBoxValues values = lib.GetSurroundings("walk", Dbs());
            List<string> texts = values.ConvertAll(w => w.Text);
            Assert.Equal("walk", texts[values.CenterWord]);
            Assert.Equal("walked", texts[values.CenterWord + 1]);

            // A word the dictionary lacks is still placed at the centre, between its alphabetical
            // neighbours.
            values = lib.GetSurroundings("bx", Dbs());
            Assert.Equal("bx", values[values.CenterWord].Text);
            Assert.Equal("go for a walk", values[values.CenterWord + 1].Text);
            // No search options give no surroundings.
            Assert.Null(lib.GetSurroundings("walk", null));
        }

        [Fact]
        public void WordServicesGiveMorphologyAttributesAndRecording()
        {
            EuroglotLib lib = CreateEngine();
            // Names of forms and attributes come in the screen language.
            lib.ScreenLanguage = Dutch;
            EuroglotLookupData d = LookUp(lib, "walked", Dbs());

            Assert.True(lib.HasMorphology(d, 0, Sides.Source, 1));
            Assert.False(lib.HasMorphology(d, 0, Sides.Target, 1));
            Morphology morph = lib.GetMorphology(d, 0, Sides.Source, 1);
            Assert.Equal(English, morph.language);
            Assert.Equal("verleden tijd", morph.Variants[1].VariantName);
            Assert.Equal("[I] walked", morph.Variants[1][0][0].Text);
            // The target side has no morphology, so the list is empty, not null.
            Assert.Empty(lib.GetMorphology(d, 0, Sides.Target, 1).Variants);

            Assert.Equal("werkwoord, onregelmatig", lib.GetAttributes(d, 0, Sides.Target, 1));

            EuroglotLookupData bank = LookUp(lib, "bank", Dbs());
            // The recording is only on the source side.
            Assert.True(lib.HasSouffleur(bank, 0, Sides.Source, 1));
            Assert.False(lib.HasSouffleur(bank, 0, Sides.Target, 1));
        }

        [Fact]
        public void FilterListMarksTheRowsOfItsConcepts()
        {
            EuroglotLib lib = CreateEngine();
            EuroglotLookupData d = LookUp(lib, "bank", Dbs());
            List<int> ids = new List<int> { 102 };
            List<ConceptFilterStatus> statuses = new List<ConceptFilterStatus> { ConceptFilterStatus.Manual };

            lib.SetFilterList(ids, statuses);
            EuroglotView view = lib.GetOverview(d, 0, -1, -1);
            Assert.Equal(ConceptFilterStatus.NotDisabled, view.Source[0].filtered);
            // Only the listed concept takes the listed status. The others stay NotDisabled.
            Assert.Equal(ConceptFilterStatus.Manual, view.Source[1].filtered);
            Assert.True(lib.MatchFilterList(ids, statuses));

            // Empty lists clear every filter.
            lib.SetFilterList(new List<int>(), new List<ConceptFilterStatus>());
            Assert.False(lib.HasFilters());
        }

        [Fact]
        public void MissingLabelOrTableGivesError()
        {
            EuroglotLib lib = CreateEngine();
            Assert.Equal("<ERROR>", lib.GetResource("no such label"));
            Assert.Equal("&English", lib.GetResource("engels"));

            // The folder is given with a trailing backslash. A missing folder leaves every label
            // unknown, even ones found before.
            lib.LoadResource(Path.Combine(Program.DataDir, "missing") + "\\");
            Assert.Equal("<ERROR>", lib.GetResource("overzicht"));
        }

        [Fact]
        public void HandshakeRefusesAWrongResponse()
        {
            int ch = EuroglotLib.Challenge();
            // A response off by one must throw RegistrationInitException.
            Assert.Throws<RegistrationInitException>(() => new EuroglotLib(ChallengeResponse.Generate(ch) + 1, "5.0.0"));
        }

        [Fact]
        public void NothingIsUsableWithoutALicence()
        {
            EuroglotLib lib = CreateEngine();
            // The licence steps of Euroglot.RefreshRegistration.
            lib.ClearEntries();
            lib.CheckoutAllLicenses();
            lib.ActivateTrialLicense();
            lib.AddOrders(new List<string> { "12345" });
            // The server check fails, so no licence is gained.
            Assert.False(lib.CheckLicensesOnServer());

            Assert.Equal(0, lib.GetNrOfRegEntries());
            Assert.False(lib.RegCanUse(RegistrationPart.Main));
            Assert.False(lib.RegCanUse(RegistrationPart.Supplement, (int)Supplements.Trade));
            Assert.False(lib.IsLangAvailable(English));
            Assert.False(lib.IsAnyLanguageAvailable());
            // With no language licensed, setting a source language throws instead of falling back.
            Assert.Throws<NoLanguagesException>(() => lib.SetSafeSourceLanguage(English));
        }
    }
}
