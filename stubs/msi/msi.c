/*
 * Stand-in for Windows Installer's msi.dll: the entry points that WIWW's MsiInterop declares,
 * handing the work to libmsi. Handles are numbers in a table of open libmsi objects; each call
 * returns the Windows Installer error code that fits what libmsi said.
 */
#include <stdint.h>
#include <libmsi.h>

#define ERROR_SUCCESS 0
#define ERROR_ACCESS_DENIED 5
#define ERROR_INVALID_HANDLE 6
#define ERROR_NOT_ENOUGH_MEMORY 8
#define ERROR_INVALID_DATA 13
#define ERROR_OUTOFMEMORY 14
#define ERROR_INVALID_PARAMETER 87
#define ERROR_OPEN_FAILED 110
#define ERROR_CALL_NOT_IMPLEMENTED 120
#define ERROR_MORE_DATA 234
#define ERROR_NOT_FOUND 1168
#define ERROR_CONTINUE 1246
#define ERROR_UNKNOWN_PROPERTY 1608
#define ERROR_BAD_QUERY_SYNTAX 1615
#define ERROR_INVALID_FIELD 1616
#define ERROR_FUNCTION_FAILED 1627
#define ERROR_INVALID_TABLE 1628
#define ERROR_DATATYPE_MISMATCH 1629
#define ERROR_UNSUPPORTED_TYPE 1630
#define ERROR_INVALID_DATATYPE 1804

#define MSIDBOPEN_TRANSACT 1
#define VT_I2 2
#define VT_I4 3
#define VT_LPSTR 30

typedef uintptr_t MSIHANDLE;

static GHashTable *handles;
static MSIHANDLE last_handle;

static MSIHANDLE new_handle(gpointer object)
{
    if (handles == NULL)
        handles = g_hash_table_new_full(g_direct_hash, g_direct_equal, NULL, g_object_unref);
    g_hash_table_insert(handles, GSIZE_TO_POINTER(++last_handle), object);
    return last_handle;
}

/* The open object behind a handle, or NULL where the handle is not open or not of that type. */
static gpointer lookup(MSIHANDLE handle, GType type)
{
    gpointer object = handles ? g_hash_table_lookup(handles, GSIZE_TO_POINTER(handle)) : NULL;
    return object != NULL && G_TYPE_CHECK_INSTANCE_TYPE(object, type) ? object : NULL;
}

/* The Windows Installer code for what libmsi reported; fallback where it reported nothing known. */
static unsigned int error_code(GError *error, unsigned int fallback)
{
    static const unsigned int codes[] = {
        ERROR_SUCCESS, ERROR_ACCESS_DENIED, ERROR_INVALID_HANDLE, ERROR_NOT_ENOUGH_MEMORY,
        ERROR_INVALID_DATA, ERROR_OUTOFMEMORY, ERROR_INVALID_PARAMETER, ERROR_OPEN_FAILED,
        ERROR_CALL_NOT_IMPLEMENTED, ERROR_MORE_DATA, ERROR_NOT_FOUND, ERROR_CONTINUE,
        ERROR_UNKNOWN_PROPERTY, ERROR_BAD_QUERY_SYNTAX, ERROR_INVALID_FIELD, ERROR_FUNCTION_FAILED,
        ERROR_INVALID_TABLE, ERROR_DATATYPE_MISMATCH, ERROR_INVALID_DATATYPE
    };
    unsigned int code = fallback;

    if (error != NULL && error->domain == LIBMSI_RESULT_ERROR && error->code > 0
        && error->code < (gint)G_N_ELEMENTS(codes))
        code = codes[error->code];
    g_clear_error(&error);
    return code;
}

unsigned int MsiOpenDatabaseW(const gunichar2 *szDatabasePath, int szPersist, MSIHANDLE *phDatabase)
{
    GError *error = NULL;
    LibmsiDatabase *database;
    gchar *path;

    *phDatabase = 0;
    if (szDatabasePath == NULL || szPersist != MSIDBOPEN_TRANSACT)
        return ERROR_INVALID_PARAMETER;
    path = g_utf16_to_utf8(szDatabasePath, -1, NULL, NULL, NULL);
    database = libmsi_database_new(path, LIBMSI_DB_FLAGS_TRANSACT, NULL, &error);
    g_free(path);
    if (database == NULL)
        return error_code(error, ERROR_OPEN_FAILED);
    *phDatabase = new_handle(database);
    return ERROR_SUCCESS;
}

unsigned int MsiDatabaseOpenViewW(MSIHANDLE hDatabase, const gunichar2 *szQuery, MSIHANDLE *phView)
{
    GError *error = NULL;
    LibmsiDatabase *database = lookup(hDatabase, LIBMSI_TYPE_DATABASE);
    LibmsiQuery *query;
    gchar *sql;

    *phView = 0;
    if (database == NULL)
        return ERROR_INVALID_HANDLE;
    if (szQuery == NULL)
        return ERROR_INVALID_PARAMETER;
    sql = g_utf16_to_utf8(szQuery, -1, NULL, NULL, NULL);
    query = libmsi_query_new(database, sql, &error);
    g_free(sql);
    if (query == NULL)
        return error_code(error, ERROR_BAD_QUERY_SYNTAX);
    *phView = new_handle(query);
    return ERROR_SUCCESS;
}

unsigned int MsiViewExecute(MSIHANDLE hView, MSIHANDLE hRecord)
{
    GError *error = NULL;
    LibmsiQuery *query = lookup(hView, LIBMSI_TYPE_QUERY);
    LibmsiRecord *record = NULL;

    if (query == NULL)
        return ERROR_INVALID_HANDLE;
    if (hRecord != 0 && (record = lookup(hRecord, LIBMSI_TYPE_RECORD)) == NULL)
        return ERROR_INVALID_HANDLE;
    if (!libmsi_query_execute(query, record, &error))
        return error_code(error, ERROR_FUNCTION_FAILED);
    return ERROR_SUCCESS;
}

MSIHANDLE MsiCreateRecord(unsigned int cParams)
{
    return new_handle(libmsi_record_new(cParams));
}

unsigned int MsiRecordSetStringW(MSIHANDLE hRecord, unsigned int iField, const gunichar2 *szValue)
{
    LibmsiRecord *record = lookup(hRecord, LIBMSI_TYPE_RECORD);
    gboolean done;
    gchar *value;

    if (record == NULL)
        return ERROR_INVALID_HANDLE;
    value = szValue ? g_utf16_to_utf8(szValue, -1, NULL, NULL, NULL) : NULL;
    done = libmsi_record_set_string(record, iField, value);
    g_free(value);
    return done ? ERROR_SUCCESS : ERROR_INVALID_PARAMETER;
}

unsigned int MsiCloseHandle(MSIHANDLE hAny)
{
    if (handles == NULL || !g_hash_table_remove(handles, GSIZE_TO_POINTER(hAny)))
        return ERROR_INVALID_HANDLE;
    return ERROR_SUCCESS;
}

unsigned int MsiDatabaseCommit(MSIHANDLE hDatabase)
{
    GError *error = NULL;
    LibmsiDatabase *database = lookup(hDatabase, LIBMSI_TYPE_DATABASE);

    if (database == NULL)
        return ERROR_INVALID_HANDLE;
    if (!libmsi_database_commit(database, &error))
        return error_code(error, ERROR_FUNCTION_FAILED);
    return ERROR_SUCCESS;
}

unsigned int MsiGetSummaryInformationW(MSIHANDLE hDatabase, const gunichar2 *szDatabasePath,
                                       unsigned int uiUpdateCount, MSIHANDLE *phSummaryInfo)
{
    GError *error = NULL;
    LibmsiDatabase *database = lookup(hDatabase, LIBMSI_TYPE_DATABASE);
    LibmsiSummaryInfo *summary;

    (void)szDatabasePath;
    *phSummaryInfo = 0;
    if (database == NULL)
        return ERROR_INVALID_HANDLE;
    summary = libmsi_summary_info_new(database, uiUpdateCount, &error);
    if (summary == NULL)
        return error_code(error, ERROR_FUNCTION_FAILED);
    *phSummaryInfo = new_handle(summary);
    return ERROR_SUCCESS;
}

unsigned int MsiSummaryInfoSetPropertyW(MSIHANDLE hSummaryInfo, unsigned int uiProperty,
                                        unsigned int uiDataType, int iValue, void *pftValue,
                                        const gunichar2 *szValue)
{
    GError *error = NULL;
    LibmsiSummaryInfo *summary = lookup(hSummaryInfo, LIBMSI_TYPE_SUMMARY_INFO);
    gboolean done;
    gchar *value;

    (void)pftValue;
    if (summary == NULL)
        return ERROR_INVALID_HANDLE;
    switch (uiDataType) {
    case VT_LPSTR:
        if (szValue == NULL)
            return ERROR_INVALID_PARAMETER;
        value = g_utf16_to_utf8(szValue, -1, NULL, NULL, NULL);
        done = libmsi_summary_info_set_string(summary, uiProperty, value, &error);
        g_free(value);
        break;
    case VT_I2:
    case VT_I4:
        done = libmsi_summary_info_set_int(summary, uiProperty, iValue, &error);
        break;
    default:
        return ERROR_UNSUPPORTED_TYPE;
    }
    return done ? ERROR_SUCCESS : error_code(error, ERROR_FUNCTION_FAILED);
}

unsigned int MsiSummaryInfoPersist(MSIHANDLE hSummaryInfo)
{
    GError *error = NULL;
    LibmsiSummaryInfo *summary = lookup(hSummaryInfo, LIBMSI_TYPE_SUMMARY_INFO);

    if (summary == NULL)
        return ERROR_INVALID_HANDLE;
    if (!libmsi_summary_info_persist(summary, &error))
        return error_code(error, ERROR_FUNCTION_FAILED);
    return ERROR_SUCCESS;
}
