# Euroglot UI text table, read by EuroglotLib.LoadResource.
# One line per label: label | Dutch | English | French | German | Spanish | Italian
# (the screen languages 0 to 5). Fields are separated by '|' and trimmed.
# Lines starting with '#' and empty lines are skipped. A leading '&' marks a menu mnemonic.

# Main window: menus
bestand | &Bestand | &File | &Fichier | &Datei | &Archivo | &File
ProgrammaEindigen | &Afsluiten | &Exit | &Quitter | &Beenden | &Salir | &Esci
beeld+ | &Beeld | &View | &Affichage | &Ansicht | &Ver | &Visualizza
overzicht+ | &Overzicht | &Overview | &Aperçu | &Übersicht | &Resumen | &Panoramica
thesaurus+ | &Thesaurus | &Thesaurus | &Thésaurus | &Thesaurus | &Tesauro | &Tesauro
detail+ | &Details | &Detailed | &Détails | &Details | &Detalles | &Dettagli
morfologie+ | &Morfologie | &Morphology | &Morphologie | &Morphologie | &Morfología | &Morfologia
next | &Volgende | &Next | &Suivant | &Weiter | &Siguiente | &Successivo
back | &Vorige | &Back | &Précédent | &Zurück | &Anterior | &Indietro
bewerken | Be&werken | &Edit | &Edition | &Bearbeiten | &Edición | &Modifica
kopieren | &Kopiëren | &Copy | &Copier | &Kopieren | &Copiar | &Copia
plakken | &Plakken | &Paste | C&oller | &Einfügen | &Pegar | &Incolla
wissen | &Wissen | &Clear | &Effacer | &Löschen | &Borrar | &Cancella
allesselecteren | &Alles selecteren | &Select all | &Tout sélectionner | &Alles auswählen | &Seleccionar todo | &Seleziona tutto
extra+ | E&xtra | &Tools | &Outils | E&xtras | &Herramientas | &Strumenti
instellingen | &Instellingen... | &Settings... | &Paramètres... | &Einstellungen... | &Configuración... | &Impostazioni...
opties | &Opties | &Options | &Options | &Optionen | &Opciones | &Opzioni
licensedata+ | &Licentiegegevens... | &License data... | &Données de licence... | &Lizenzdaten... | &Datos de licencia... | &Dati di licenza...
woordenboeken | &Aanvullende woordenboeken... | &Supplements... | &Suppléments... | &Zusatzwörterbücher... | &Suplementos... | &Supplementi...
help | &Help | &Help | &Aide | &Hilfe | &Ayuda | &Guida
about+ | &Over Euroglot... | &About Euroglot... | À &propos d'Euroglot... | &Über Euroglot... | &Acerca de Euroglot... | &Informazioni su Euroglot...
morfologieherkenning | &Vormherkenning | &Form recognition | &Reconnaissance des formes | &Formerkennung | &Reconocimiento de formas | &Riconoscimento delle forme
expressions | &Uitdrukkingen | &Expressions | &Expressions | &Ausdrücke | &Expresiones | &Espressioni
gebruikDitConcept | &Gebruik dit concept | &Use this concept | &Utiliser ce concept | &Dieses Konzept verwenden | &Usar este concepto | &Usa questo concetto
gebruikDitConceptToch | &Gebruik dit concept toch | &Use this concept anyway | &Utiliser quand même ce concept | &Dieses Konzept trotzdem verwenden | &Usar este concepto de todos modos | &Usa comunque questo concetto
gebruikDitIdioomNiet | &Gebruik dit idioom niet | &Don't use this idiom | &Ne pas utiliser cette locution | &Diese Redewendung nicht verwenden | &No usar esta locución | &Non usare questa locuzione
gebruikDezeVertaling | &Gebruik deze vertaling | &Use this translation | &Utiliser cette traduction | &Diese Übersetzung verwenden | &Usar esta traducción | &Usa questa traduzione
gebruikDezeVertalingAltijd | &Gebruik deze vertaling altijd | &Always use this translation | &Toujours utiliser cette traduction | &Diese Übersetzung immer verwenden | &Usar siempre esta traducción | &Usa sempre questa traduzione
sluiten | &Sluiten | &Close | &Fermer | &Schließen | &Cerrar | &Chiudi
volledigevertaling | &Volledig zoeken | &Full search | &Recherche complète | &Vollständige Suche | &Búsqueda completa | &Ricerca completa
alleentooltipvertaling | &Alleen vertaling in tooltip | &Tooltip translations only | &Traductions en info-bulle seulement | &Nur Übersetzung im Tooltip | &Solo traducción en la información | &Solo traduzione nel suggerimento
zoekopKnop | &Zoek op | &Look up | &Rechercher | &Nachschlagen | &Buscar | &Cerca
morfologieKnop | &Morfologie | &Morphology | &Morphologie | &Morphologie | &Morfología | &Morfologia
spreekuitKnop | &Spreek uit | &Pronounce | &Prononcer | &Aussprechen | &Pronunciar | &Pronuncia

# Main window: other texts
overzicht | Overzicht | Overview | Aperçu | Übersicht | Resumen | Panoramica
thesaurus | Thesaurus | Thesaurus | Thésaurus | Thesaurus | Tesauro | Tesauro
detail | Details | Detailed | Détails | Details | Detalles | Dettagli
gavolgende | Ga naar de volgende zoekvraag | Go to the next lookup | Aller à la recherche suivante | Zur nächsten Suche | Ir a la búsqueda siguiente | Vai alla ricerca successiva
gavorige | Ga naar de vorige zoekvraag | Go to the previous lookup | Aller à la recherche précédente | Zur vorigen Suche | Ir a la búsqueda anterior | Vai alla ricerca precedente
verzendennaar | Verzenden naar | Send to | Envoyer vers | Senden an | Enviar a | Invia a
kopieervanuit | Kopiëren vanuit | Copy from | Copier depuis | Kopieren aus | Copiar desde | Copia da
geregistreerdDoor | Geregistreerd op naam van | Registered to | Enregistré au nom de | Registriert auf | Registrado a nombre de | Registrato a nome di
verkrijglicenties | Licenties ophalen | Get licenses | Obtenir des licences | Lizenzen abrufen | Obtener licencias | Ottieni licenze
euroglot_kopen | Euroglot kopen | Buy Euroglot | Acheter Euroglot | Euroglot kaufen | Comprar Euroglot | Acquista Euroglot
leesvenster | Leesvenster | Reading screen | Fenêtre de lecture | Lesefenster | Ventana de lectura | Finestra di lettura
automatic | Automatisch vertalen | Automatic translation | Traduction automatique | Automatische Übersetzung | Traducción automática | Traduzione automatica

# Language names (read without their first character)
nederlands | &Nederlands | &Dutch | &Néerlandais | &Niederländisch | &Neerlandés | &Olandese
engels | &Engels | &English | &Anglais | &Englisch | &Inglés | &Inglese
frans | &Frans | &French | &Français | &Französisch | &Francés | &Francese
duits | &Duits | &German | &Allemand | &Deutsch | &Alemán | &Tedesco
spaans | &Spaans | &Spanish | &Espagnol | &Spanisch | &Español | &Spagnolo
italiaans | &Italiaans | &Italian | &Italien | &Italienisch | &Italiano | &Italiano

# About box, licences, purchase
aboutTitle | Over Euroglot | About Euroglot | À propos d'Euroglot | Über Euroglot | Acerca de Euroglot | Informazioni su Euroglot
WORD_VERSION | Versie | Version | Version | Version | Versión | Versione
verloop_herinnering | Later herinneren | Remind me later | Me le rappeler plus tard | Später erinnern | Recordármelo más tarde | Ricordamelo più tardi
licentiegegevens | Licentiegegevens | License data | Données de licence | Lizenzdaten | Datos de licencia | Dati di licenza
geen_verbinding | Er is geen verbinding met internet. Probeer het later opnieuw. | There is no connection to the internet. Please try again later. | Il n'y a pas de connexion à Internet. Veuillez réessayer plus tard. | Es besteht keine Verbindung zum Internet. Bitte versuchen Sie es später erneut. | No hay conexión a Internet. Inténtelo de nuevo más tarde. | Non c'è connessione a Internet. Riprovare più tardi.
LicFileNotFound | Het licentiebestand is niet gevonden. | The license file could not be found. | Le fichier de licence est introuvable. | Die Lizenzdatei wurde nicht gefunden. | No se encuentra el archivo de licencia. | Il file di licenza non è stato trovato.
LicDirNotFound | Euroglot kan niet starten: de map met netwerklicenties is niet gevonden. | Unable to start Euroglot: the network license directory could not be found. | Impossible de démarrer Euroglot : le dossier des licences réseau est introuvable. | Euroglot kann nicht starten: Das Verzeichnis der Netzwerklizenzen wurde nicht gefunden. | No se puede iniciar Euroglot: no se encuentra la carpeta de licencias de red. | Impossibile avviare Euroglot: la cartella delle licenze di rete non è stata trovata.
MaxUsersExceeded | Het maximale aantal gebruikers is bereikt. | The maximum number of users has been reached. | Le nombre maximal d'utilisateurs est atteint. | Die maximale Anzahl von Benutzern ist erreicht. | Se ha alcanzado el número máximo de usuarios. | È stato raggiunto il numero massimo di utenti.

# Common buttons
annuleren | Annuleren | Cancel | Annuler | Abbrechen | Cancelar | Annulla
sluitenknop | Sluiten | Close | Fermer | Schließen | Cerrar | Chiudi
VensterSluiten | Venster sluiten | Close window | Fermer la fenêtre | Fenster schließen | Cerrar ventana | Chiudi finestra
reset+ | &Standaardwaarden | &Reset | &Réinitialiser | &Zurücksetzen | &Restablecer | &Ripristina

# Supplements dialog
woordenboeken_titel | Woordenboeken | Dictionaries | Dictionnaires | Wörterbücher | Diccionarios | Dizionari
mainenabled | Hoofdwoordenboek gebruiken | Use the main dictionary | Utiliser le dictionnaire principal | Hauptwörterbuch verwenden | Usar el diccionario principal | Usa il dizionario principale
search_strict | Strikt zoeken | Strict search | Recherche stricte | Strenge Suche | Búsqueda estricta | Ricerca rigorosa
grammatica | Grammaticale vormherkenning | Grammatical form recognition | Reconnaissance grammaticale des formes | Grammatische Formerkennung | Reconocimiento gramatical de formas | Riconoscimento grammaticale delle forme
supplementen: | Aanvullende woordenboeken: | Supplements: | Suppléments : | Zusatzwörterbücher: | Suplementos: | Supplementi:
trade | Handel | Trade | Commerce | Handel | Comercio | Commercio
legal | Recht | Legal | Droit | Recht | Derecho | Diritto
medica | Medisch | Medical | Médecine | Medizin | Medicina | Medicina
chemic | Chemie | Chemistry | Chimie | Chemie | Química | Chimica
comput | Computertechniek | Computer technology | Informatique | Computertechnik | Informática | Informatica
techni | Techniek | Technical | Technique | Technik | Técnica | Tecnica
proverb | Spreekwoorden | Proverbs | Proverbes | Sprichwörter | Refranes | Proverbi

# Settings dialog
instellingen_title | Instellingen | Settings | Paramètres | Einstellungen | Configuración | Impostazioni
beeld | Beeld | View | Affichage | Ansicht | Vista | Visualizzazione
morfogroep | Morfologie | Morphology | Morphologie | Morphologie | Morfología | Morfologia
wordlink | Koppelingen | Links | Liens | Verknüpfungen | Vínculos | Collegamenti
schermtaal | Schermtaal: | Screen language: | Langue de l'interface : | Sprache der Oberfläche: | Idioma de la interfaz: | Lingua dell'interfaccia:
selecteerlettertype | Lettertype kiezen... | Select font... | Choisir la police... | Schriftart wählen... | Elegir fuente... | Scegli carattere...
systeemkleur | Systeemkleuren gebruiken | Use system colors | Utiliser les couleurs du système | Systemfarben verwenden | Usar los colores del sistema | Usa i colori di sistema
morfaltijdboven | Morfologievenster altijd boven | Morphology window always on top | Fenêtre de morphologie toujours au premier plan | Morphologiefenster immer im Vordergrund | Ventana de morfología siempre visible | Finestra della morfologia sempre in primo piano
bothsidesmorf | Morfologievenster voor beide kanten | Morphology window for both sides | Fenêtre de morphologie pour les deux côtés | Morphologiefenster für beide Seiten | Ventana de morfología para ambos lados | Finestra della morfologia per entrambi i lati
autowordlink | Selectie in Word automatisch opzoeken | Look up the Word selection automatically | Rechercher automatiquement la sélection de Word | Auswahl in Word automatisch nachschlagen | Buscar automáticamente la selección de Word | Cerca automaticamente la selezione di Word
switchoffwordlink | Koppeling met Word uitschakelen | Switch off the link with Word | Désactiver le lien avec Word | Verknüpfung mit Word ausschalten | Desactivar el vínculo con Word | Disattiva il collegamento con Word
actieveinternetlinks | Actieve internetkoppelingen: | Active internet links: | Liens Internet actifs : | Aktive Internetverknüpfungen: | Vínculos de Internet activos: | Collegamenti Internet attivi:
internetlinkknoppen | Knoppen in de werkbalk: | Toolbar buttons: | Boutons de la barre d'outils : | Schaltflächen der Symbolleiste: | Botones de la barra de herramientas: | Pulsanti della barra degli strumenti:
smallToolbar | Kleine pictogrammen | Small icons | Petites icônes | Kleine Symbole | Iconos pequeños | Icone piccole
smallTextToolbar | Kleine pictogrammen met tekst | Small icons with text | Petites icônes avec texte | Kleine Symbole mit Text | Iconos pequeños con texto | Icone piccole con testo
mediumToolbar | Middelgrote pictogrammen | Medium icons | Icônes moyennes | Mittelgroße Symbole | Iconos medianos | Icone medie
morfpopup | Morfologie tonen na vormherkenning | Show the morphology after form recognition | Afficher la morphologie après la reconnaissance | Morphologie nach der Formerkennung anzeigen | Mostrar la morfología tras el reconocimiento | Mostra la morfologia dopo il riconoscimento
morfrecognition | Vormherkenning | Form recognition | Reconnaissance des formes | Formerkennung | Reconocimiento de formas | Riconoscimento delle forme
showautomatic | Automatisch vertalen openen bij het starten | Open automatic translation at start-up | Ouvrir la traduction automatique au démarrage | Automatische Übersetzung beim Start öffnen | Abrir la traducción automática al iniciar | Apri la traduzione automatica all'avvio
gebruikersvertalingen | Gekozen vertalingen | Chosen translations | Traductions choisies | Gewählte Übersetzungen | Traducciones elegidas | Traduzioni scelte
tdbenabled | Gekozen vertalingen gebruiken | Use chosen translations | Utiliser les traductions choisies | Gewählte Übersetzungen verwenden | Usar las traducciones elegidas | Usa le traduzioni scelte
openen+ | &Openen... | &Open... | &Ouvrir... | &Öffnen... | &Abrir... | &Apri...
altijdboven | Altijd boven | Always on top | Toujours au premier plan | Immer im Vordergrund | Siempre visible | Sempre in primo piano
systeeminstellingen | Systeeminstellingen | System settings | Paramètres du système | Systemeinstellungen | Configuración del sistema | Impostazioni di sistema
achtergrondkleur | Achtergrondkleur... | Background color... | Couleur de fond... | Hintergrundfarbe... | Color de fondo... | Colore di sfondo...
lettertypekleur | Tekstkleur... | Font color... | Couleur du texte... | Schriftfarbe... | Color del texto... | Colore del testo...
teksthierneerzetten | Zet hier uw tekst neer. | Put your text here. | Placez votre texte ici. | Legen Sie Ihren Text hier ab. | Ponga aquí su texto. | Inserisci qui il tuo testo.

# Morphology window
morftitle | Morfologie van | Morphology of | Morphologie de | Morphologie von | Morfología de | Morfologia di

# Automatic translation window
vertaaldocument | &Document vertalen... | &Translate document... | &Traduire un document... | &Dokument übersetzen... | &Traducir documento... | &Traduci documento...
zinsstructuur | &Zinsstructuur | &Sentence structure | &Structure de la phrase | &Satzstruktur | &Estructura de la frase | &Struttura della frase
filters | &Filters | &Filters | &Filtres | &Filter | &Filtros | &Filtri
gekozenvertalingen | &Gekozen vertalingen | &Chosen translations | &Traductions choisies | &Gewählte Übersetzungen | &Traducciones elegidas | &Traduzioni scelte
bewerktekst | &Tekst bewerken | &Edit text | &Modifier le texte | Text &bearbeiten | &Editar texto | &Modifica testo
vertaaltekst | &Vertalen | &Translate | &Traduire | &Übersetzen | &Traducir | &Traduci
stopvertaling | &Stop vertalen | &Stop translating | &Arrêter la traduction | Übersetzung &anhalten | &Detener la traducción | &Interrompi la traduzione
regelfilters | Regelfilters | Rule filters | Filtres de règles | Regelfilter | Filtros de reglas | Filtri delle regole
