/*
 * Stand-in for the vendor's native library "evreTro.dll", which RfsgPlaybackNativeMethods imports and which
 * cannot be had here. Built with cc into libevreTro.dll.so beside the program that loads it (see evreTro.targets).
 * File side: a real reader of TDMS waveform files (little-endian hosts). Session side: a plain stand-in for the
 * RFSG device and its DataStore, in-memory tables kept per session handle (any handle value is a session).
 * Every failure records its code and a one-line text, which evreTro_GetError returns.
 */
#include <math.h>
#include <stdarg.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

#define MEMORY_ERROR (-303802)
#define FILE_ERROR (-303804)
#define ARGUMENT_ERROR (-303806)

#define TDMS_STRING 0x20
#define TDMS_TIMESTAMP 0x44
#define TDMS_SGL 9
#define TDMS_DBL 10
#define WAVEFORMS_GROUP "/'waveforms'"

/* ---- Error channel ---- */

static int lastErrorCode;
static char lastErrorText[1024];

static int fail(int code, const char *format, ...)
{
    va_list arguments;
    va_start(arguments, format);
    vsnprintf(lastErrorText, sizeof lastErrorText, format, arguments);
    va_end(arguments);
    lastErrorCode = code;
    return code;
}

static int out_of_memory(void)
{
    return fail(MEMORY_ERROR, "There is not enough memory to complete this operation.");
}

/* Strings out: fills the buffer when one of some size is given; returns 0 when the text fitted, else the size needed, NUL included. */
static int copy_string(const char *text, int size, char *buffer)
{
    int needed = (int)strlen(text) + 1;
    if (buffer && size > 0)
    {
        snprintf(buffer, (size_t)size, "%s", text);
    }
    return buffer && size >= needed ? 0 : needed;
}

int evreTro_GetError(int *errorCode, int errorDescriptionBufferSize, char *errorDescription)
{
    *errorCode = lastErrorCode;
    return lastErrorCode == 0 ? 0 : copy_string(lastErrorText, errorDescriptionBufferSize, errorDescription);
}

/* ---- Location lists ---- */

typedef struct
{
    int count;
    int *values;
} IntList;

static int append_int(IntList *list, int value)
{
    int *values = realloc(list->values, sizeof(int) * (size_t)(list->count + 1));
    if (!values)
    {
        return out_of_memory();
    }
    values[list->count++] = value;
    list->values = values;
    return 0;
}

static void free_ints(IntList *list)
{
    free(list->values);
    list->values = NULL;
    list->count = 0;
}

/* Arrays out: fills at most size elements and gives the whole count. */
static void copy_ints(const IntList *list, int size, int *buffer, int *actualCount)
{
    if (buffer && size > 0)
    {
        memcpy(buffer, list->values, sizeof(int) * (size_t)(size < list->count ? size : list->count));
    }
    *actualCount = list->count;
}

/* Indices separated by tabs, as the waveform files hold them. */
static int parse_locations(const char *text, IntList *list)
{
    int status = 0;
    char *end;
    while (status == 0 && *text)
    {
        long value = strtol(text, &end, 10);
        if (end == text)
        {
            text++;
            continue;
        }
        status = append_int(list, (int)value);
        text = end;
    }
    return status;
}

/* RF blanking marker locations are the burst edges: start0, stop0, start1, stop1, ... */
static int burst_edges(const IntList *starts, const IntList *stops, IntList *edges)
{
    int i, status = 0;
    for (i = 0; status == 0 && (i < starts->count || i < stops->count); i++)
    {
        if (i < starts->count)
        {
            status = append_int(edges, starts->values[i]);
        }
        if (status == 0 && i < stops->count)
        {
            status = append_int(edges, stops->values[i]);
        }
    }
    return status;
}

/* ---- TDMS reader ---- */

typedef struct
{
    char *name;
    uint32_t type;
    double number;
    char *text;
} Property;

typedef struct
{
    char *path;
    Property *properties;
    int propertyCount;
    int hasData;            /* raw data in the current segment */
    uint32_t dataType;
    uint64_t valueCount;    /* values per chunk */
    uint64_t chunkBytes;    /* bytes per chunk */
    unsigned char *data;
    size_t dataBytes;
    uint64_t values;        /* values read, all chunks */
} TdmsObject;

typedef struct
{
    const char *path;
    TdmsObject *objects;
    int objectCount;
    int *segmentObjects;    /* the current object list, as indices into objects */
    int segmentObjectCount;
} TdmsFile;

typedef struct
{
    const unsigned char *bytes;
    size_t position;
    size_t end;
    int truncated;
} Cursor;

static const unsigned char *take(Cursor *cursor, uint64_t count)
{
    const unsigned char *bytes;
    if (cursor->truncated || count > cursor->end - cursor->position)
    {
        cursor->truncated = 1;
        return NULL;
    }
    bytes = cursor->bytes + cursor->position;
    cursor->position += (size_t)count;
    return bytes;
}

/* An unsigned integer of size bytes (4 or 8), little-endian as the host. */
static uint64_t read_uint(Cursor *cursor, size_t size)
{
    uint64_t value = 0;
    const unsigned char *bytes = take(cursor, size);
    if (bytes)
    {
        memcpy(&value, bytes, size);
    }
    return value;
}

static uint32_t read_u32(Cursor *cursor)
{
    return (uint32_t)read_uint(cursor, 4);
}

static char *read_string(Cursor *cursor)
{
    uint32_t length = read_u32(cursor);
    const unsigned char *bytes = take(cursor, length);
    char *text = bytes ? malloc((size_t)length + 1) : NULL;
    if (text)
    {
        memcpy(text, bytes, length);
        text[length] = '\0';
    }
    return text;
}

static size_t type_size(uint32_t type)
{
    switch (type)
    {
    case 1: case 5: case 0x21: return 1;   /* I8, U8, bool */
    case 2: case 6: return 2;              /* I16, U16 */
    case 3: case 7: case TDMS_SGL: return 4;
    case 4: case 8: case TDMS_DBL: return 8;
    case TDMS_TIMESTAMP: return 16;
    default: return 0;
    }
}

static double number_value(uint32_t type, const unsigned char *bytes)
{
    int8_t i8; int16_t i16; int32_t i32; int64_t i64;
    uint16_t u16; uint32_t u32; uint64_t u64; float sgl; double dbl;
    switch (type)
    {
    case 1: memcpy(&i8, bytes, 1); return i8;
    case 2: memcpy(&i16, bytes, 2); return i16;
    case 3: memcpy(&i32, bytes, 4); return i32;
    case 4: memcpy(&i64, bytes, 8); return (double)i64;
    case 6: memcpy(&u16, bytes, 2); return u16;
    case 7: memcpy(&u32, bytes, 4); return u32;
    case 8: memcpy(&u64, bytes, 8); return (double)u64;
    case TDMS_SGL: memcpy(&sgl, bytes, 4); return sgl;
    case TDMS_DBL: memcpy(&dbl, bytes, 8); return dbl;
    default: return bytes[0];              /* U8, bool */
    }
}

static TdmsObject *find_object(const TdmsFile *file, const char *path)
{
    int i;
    for (i = 0; i < file->objectCount; i++)
    {
        if (strcmp(file->objects[i].path, path) == 0)
        {
            return &file->objects[i];
        }
    }
    return NULL;
}

static Property *find_property(const TdmsObject *object, const char *name)
{
    int i;
    for (i = 0; i < object->propertyCount; i++)
    {
        if (strcmp(object->properties[i].name, name) == 0)
        {
            return &object->properties[i];
        }
    }
    return NULL;
}

static void tdms_close(TdmsFile *file)
{
    int i, j;
    for (i = 0; i < file->objectCount; i++)
    {
        for (j = 0; j < file->objects[i].propertyCount; j++)
        {
            free(file->objects[i].properties[j].name);
            free(file->objects[i].properties[j].text);
        }
        free(file->objects[i].properties);
        free(file->objects[i].path);
        free(file->objects[i].data);
    }
    free(file->objects);
    free(file->segmentObjects);
    memset(file, 0, sizeof *file);
}

static int truncated(const TdmsFile *file)
{
    return fail(FILE_ERROR, "The file '%s' is truncated.", file->path);
}

static int read_property(TdmsFile *file, Cursor *cursor, TdmsObject *object)
{
    Property property = { NULL, 0, 0.0, NULL };
    Property *slot;
    const unsigned char *bytes;
    property.name = read_string(cursor);
    property.type = read_u32(cursor);
    if (cursor->truncated)
    {
        free(property.name);
        return truncated(file);
    }
    if (property.type == TDMS_STRING)
    {
        property.text = read_string(cursor);
    }
    else if (type_size(property.type) == 0)
    {
        free(property.name);
        return fail(FILE_ERROR, "The file '%s' holds a property of unsupported TDMS type %u.", file->path, property.type);
    }
    else if ((bytes = take(cursor, type_size(property.type))) != NULL && property.type != TDMS_TIMESTAMP)
    {
        property.number = number_value(property.type, bytes);
    }
    if (cursor->truncated)
    {
        free(property.name);
        free(property.text);
        return truncated(file);
    }
    if (!property.name || (property.type == TDMS_STRING && !property.text))
    {
        free(property.name);
        free(property.text);
        return out_of_memory();
    }
    slot = find_property(object, property.name);
    if (slot)
    {
        free(slot->name);
        free(slot->text);
    }
    else
    {
        Property *properties = realloc(object->properties, sizeof(Property) * (size_t)(object->propertyCount + 1));
        if (!properties)
        {
            free(property.name);
            free(property.text);
            return out_of_memory();
        }
        object->properties = properties;
        slot = &properties[object->propertyCount++];
    }
    *slot = property;
    return 0;
}

/* The object named by path, added to the file if new and to the current object list if not in it. */
static int list_object(TdmsFile *file, char *path, TdmsObject **object)
{
    int i, index;
    int *list;
    *object = find_object(file, path);
    if (*object)
    {
        free(path);
    }
    else
    {
        TdmsObject *objects = realloc(file->objects, sizeof(TdmsObject) * (size_t)(file->objectCount + 1));
        if (!objects)
        {
            free(path);
            return out_of_memory();
        }
        file->objects = objects;
        *object = &objects[file->objectCount++];
        memset(*object, 0, sizeof **object);
        (*object)->path = path;
    }
    index = (int)(*object - file->objects);
    for (i = 0; i < file->segmentObjectCount; i++)
    {
        if (file->segmentObjects[i] == index)
        {
            return 0;
        }
    }
    list = realloc(file->segmentObjects, sizeof(int) * (size_t)(file->segmentObjectCount + 1));
    if (!list)
    {
        return out_of_memory();
    }
    list[file->segmentObjectCount++] = index;
    file->segmentObjects = list;
    return 0;
}

static int read_metadata(TdmsFile *file, Cursor *cursor)
{
    uint32_t objectCount = read_u32(cursor), i, j, propertyCount, rawDataIndex;
    int status = 0;
    for (i = 0; status == 0 && i < objectCount; i++)
    {
        TdmsObject *object;
        char *path = read_string(cursor);
        if (!path)
        {
            return cursor->truncated ? truncated(file) : out_of_memory();
        }
        status = list_object(file, path, &object);
        if (status != 0)
        {
            return status;
        }
        rawDataIndex = read_u32(cursor);
        if (rawDataIndex == 0xFFFFFFFF)
        {
            object->hasData = 0;
        }
        else if (rawDataIndex == 0x69120000 || rawDataIndex == 0x69130000)
        {
            return fail(FILE_ERROR, "The file '%s' holds DAQmx raw data, which is not supported.", file->path);
        }
        else if (rawDataIndex != 0)
        {
            object->dataType = read_u32(cursor);
            read_u32(cursor);   /* dimension, always 1 */
            object->valueCount = read_uint(cursor, 8);
            if (object->dataType == TDMS_STRING)
            {
                object->chunkBytes = read_uint(cursor, 8);
            }
            else if (type_size(object->dataType) == 0)
            {
                return fail(FILE_ERROR, "The file '%s' holds raw data of unsupported TDMS type %u.", file->path, object->dataType);
            }
            else
            {
                object->chunkBytes = object->valueCount * type_size(object->dataType);
            }
            object->hasData = 1;
        }
        else
        {
            object->hasData = 1;
        }
        propertyCount = read_u32(cursor);
        for (j = 0; status == 0 && j < propertyCount; j++)
        {
            status = read_property(file, cursor, object);
        }
    }
    return status != 0 ? status : cursor->truncated ? truncated(file) : 0;
}

static int read_raw_data(TdmsFile *file, const unsigned char *bytes, size_t start, size_t end)
{
    uint64_t chunkBytes = 0;
    int i;
    for (i = 0; i < file->segmentObjectCount; i++)
    {
        TdmsObject *object = &file->objects[file->segmentObjects[i]];
        chunkBytes += object->hasData ? object->chunkBytes : 0;
    }
    for (; chunkBytes > 0 && end - start >= chunkBytes; start += (size_t)chunkBytes)
    {
        size_t position = start;
        for (i = 0; i < file->segmentObjectCount; i++)
        {
            TdmsObject *object = &file->objects[file->segmentObjects[i]];
            unsigned char *data;
            if (!object->hasData || object->chunkBytes == 0)
            {
                continue;
            }
            data = realloc(object->data, object->dataBytes + (size_t)object->chunkBytes);
            if (!data)
            {
                return out_of_memory();
            }
            memcpy(data + object->dataBytes, bytes + position, (size_t)object->chunkBytes);
            object->data = data;
            object->dataBytes += (size_t)object->chunkBytes;
            object->values += object->valueCount;
            position += (size_t)object->chunkBytes;
        }
    }
    return 0;
}

static int read_segments(TdmsFile *file, const unsigned char *bytes, size_t size)
{
    size_t position = 0;
    int status = 0;
    if (size < 4 || memcmp(bytes, "TDSm", 4) != 0)
    {
        return fail(FILE_ERROR, "The file '%s' is not a TDMS file.", file->path);
    }
    while (status == 0 && position < size)
    {
        Cursor leadIn = { bytes, position, size, 0 };
        const unsigned char *tag = take(&leadIn, 4);
        uint32_t toc = read_u32(&leadIn);
        uint64_t nextSegment, rawData;
        size_t segmentStart, segmentEnd;
        read_u32(&leadIn);  /* version */
        nextSegment = read_uint(&leadIn, 8);
        rawData = read_uint(&leadIn, 8);
        if (leadIn.truncated)
        {
            return truncated(file);
        }
        if (memcmp(tag, "TDSm", 4) != 0)
        {
            return fail(FILE_ERROR, "The file '%s' has no TDMS segment at byte %zu.", file->path, position);
        }
        if (toc & (0x20 | 0x40 | 0x80))
        {
            return fail(FILE_ERROR, "The file '%s' holds interleaved, big-endian or DAQmx raw data, which is not supported.", file->path);
        }
        segmentStart = leadIn.position;
        if (nextSegment == UINT64_MAX)
        {
            nextSegment = size - segmentStart;    /* a segment that its writer did not close */
        }
        if (nextSegment > size - segmentStart || rawData > nextSegment)
        {
            return truncated(file);
        }
        segmentEnd = segmentStart + (size_t)nextSegment;
        if (toc & 0x04)
        {
            file->segmentObjectCount = 0;
        }
        if (toc & 0x02)
        {
            Cursor metadata = { bytes, segmentStart, segmentStart + (size_t)rawData, 0 };
            status = read_metadata(file, &metadata);
        }
        if (status == 0 && (toc & 0x08))
        {
            status = read_raw_data(file, bytes, segmentStart + (size_t)rawData, segmentEnd);
        }
        position = segmentEnd;
    }
    return status;
}

static int tdms_open(const char *path, TdmsFile *file)
{
    FILE *stream;
    unsigned char *bytes;
    long size;
    int status;
    memset(file, 0, sizeof *file);
    file->path = path;
    stream = fopen(path, "rb");
    if (!stream)
    {
        return fail(FILE_ERROR, "The file '%s' cannot be opened.", path);
    }
    if (fseek(stream, 0, SEEK_END) != 0 || (size = ftell(stream)) < 0 || fseek(stream, 0, SEEK_SET) != 0)
    {
        fclose(stream);
        return fail(FILE_ERROR, "The file '%s' cannot be read.", path);
    }
    bytes = malloc(size > 0 ? (size_t)size : 1);
    if (!bytes)
    {
        fclose(stream);
        return out_of_memory();
    }
    if (fread(bytes, 1, (size_t)size, stream) != (size_t)size)
    {
        status = fail(FILE_ERROR, "The file '%s' cannot be read.", path);
    }
    else
    {
        status = read_segments(file, bytes, (size_t)size);
    }
    free(bytes);
    fclose(stream);
    return status;
}

/* ---- Waveforms: the channels of group 'waveforms', in file order ---- */

static int is_waveform(const TdmsObject *object)
{
    size_t length = strlen(WAVEFORMS_GROUP);
    return strncmp(object->path, WAVEFORMS_GROUP "/", length + 1) == 0 && object->path[length + 1] != '\0';
}

static int find_waveform(const TdmsFile *file, int waveformIndex, TdmsObject **waveform)
{
    int i, index = 0;
    for (i = 0; i < file->objectCount; i++)
    {
        if (is_waveform(&file->objects[i]) && index++ == waveformIndex)
        {
            *waveform = &file->objects[i];
            if ((*waveform)->values > 0 && (*waveform)->dataType != TDMS_DBL && (*waveform)->dataType != TDMS_SGL)
            {
                return fail(FILE_ERROR, "Waveform %d of the file '%s' holds TDMS type %u, not DBL or SGL.", waveformIndex, file->path, (*waveform)->dataType);
            }
            return 0;
        }
    }
    return fail(ARGUMENT_ERROR, "The waveform index %d is beyond the file '%s', which holds %d waveforms.", waveformIndex, file->path, index);
}

static int open_waveform(const char *filePath, int waveformIndex, TdmsFile *file, TdmsObject **waveform)
{
    int status = tdms_open(filePath, file);
    return status != 0 ? status : find_waveform(file, waveformIndex, waveform);
}

static double number_property(const TdmsObject *object, const char *name, double absent)
{
    const Property *property = find_property(object, name);
    return property && property->type != TDMS_STRING && property->type != TDMS_TIMESTAMP ? property->number : absent;
}

static const char *text_property(const TdmsObject *object, const char *name)
{
    const Property *property = object ? find_property(object, name) : NULL;
    return property && property->type == TDMS_STRING ? property->text : "";
}

static const char *file_version(const TdmsFile *file)
{
    return text_property(find_object(file, WAVEFORMS_GROUP), "NI_RF_WaveformFileVersion");
}

static int sample_count(const TdmsObject *waveform)
{
    return (int)(waveform->values / 2);
}

static void waveform_timing(const TdmsObject *waveform, double *t0, double *dt)
{
    *t0 = number_property(waveform, "t0", 0.0);
    *dt = number_property(waveform, "dt", 1.0 / number_property(waveform, "NI_RF_IQRate", NAN));
}

/* Writes count interleaved I/Q samples as doubles (single = 0) or floats (single = 1). */
static void copy_samples(const TdmsObject *waveform, int count, void *samples, int single)
{
    size_t i;
    for (i = 0; i < 2 * (size_t)count; i++)
    {
        double value;
        if (waveform->dataType == TDMS_DBL)
        {
            memcpy(&value, waveform->data + 8 * i, 8);
        }
        else
        {
            float singleValue;
            memcpy(&singleValue, waveform->data + 4 * i, 4);
            value = singleValue;
        }
        if (single)
        {
            ((float *)samples)[i] = (float)value;
        }
        else
        {
            ((double *)samples)[i] = value;
        }
    }
}

static int locations(const TdmsObject *waveform, IntList *starts, IntList *stops)
{
    int status = parse_locations(text_property(waveform, "NI_RF_Burst_Start_Locations"), starts);
    return status != 0 ? status : parse_locations(text_property(waveform, "NI_RF_Burst_Stop_Locations"), stops);
}

/* ---- File reads ---- */

static int read_waveform(const char *filePath, int waveformIndex, int bufferSize, double *t0, double *dt, void *samples, int *actualSize, int single)
{
    TdmsFile file;
    TdmsObject *waveform;
    int status = open_waveform(filePath, waveformIndex, &file, &waveform);
    if (status == 0)
    {
        *actualSize = sample_count(waveform);
        waveform_timing(waveform, t0, dt);
        if (samples)
        {
            copy_samples(waveform, bufferSize < *actualSize ? bufferSize : *actualSize, samples, single);
        }
    }
    tdms_close(&file);
    return status;
}

static int read_waveforms(const char *filePath, int numberOfWaveforms, int sizePerWaveform, double *t0, double *dt, unsigned char *samples, int *actualSizePerWaveform, int single)
{
    TdmsFile file;
    TdmsObject *waveform;
    int i, status = tdms_open(filePath, &file);
    size_t sampleBytes = single ? 2 * sizeof(float) : 2 * sizeof(double);
    *actualSizePerWaveform = 0;
    for (i = 0; status == 0 && i < numberOfWaveforms; i++)
    {
        status = find_waveform(&file, i, &waveform);
        if (status == 0 && i > 0 && sample_count(waveform) != *actualSizePerWaveform)
        {
            status = fail(ARGUMENT_ERROR, "Waveform %d of the file '%s' holds %d samples and waveform 0 holds %d: one read needs waveforms of equal size.", i, filePath, sample_count(waveform), *actualSizePerWaveform);
        }
        if (status == 0)
        {
            *actualSizePerWaveform = sample_count(waveform);
            waveform_timing(waveform, &t0[i], &dt[i]);
            if (samples)
            {
                copy_samples(waveform, sizePerWaveform < *actualSizePerWaveform ? sizePerWaveform : *actualSizePerWaveform, samples + (size_t)i * (size_t)sizePerWaveform * sampleBytes, single);
            }
        }
    }
    tdms_close(&file);
    return status;
}

int evreTro_ReadWaveformFromFileComplexF32(const char *filePath, int outputWaveformBufferSize, double *t0, double *dt, float *outputWaveform, int *actualWaveformSize)
{
    return read_waveform(filePath, 0, outputWaveformBufferSize, t0, dt, outputWaveform, actualWaveformSize, 1);
}

int evreTro_ReadWaveformFromFileComplexF64(const char *filePath, int outputWaveformBufferSize, double *t0, double *dt, double *outputWaveform, int *actualWaveformSize)
{
    return read_waveform(filePath, 0, outputWaveformBufferSize, t0, dt, outputWaveform, actualWaveformSize, 0);
}

int evreTro_ReadWaveformFromFileByIndexComplexF32(const char *filePath, int waveformIndex, int outputWaveformBufferSize, double *t0, double *dt, float *outputWaveform, int *actualWaveformSize)
{
    return read_waveform(filePath, waveformIndex, outputWaveformBufferSize, t0, dt, outputWaveform, actualWaveformSize, 1);
}

int evreTro_ReadWaveformFromFileByIndexComplexF64(const char *filePath, int waveformIndex, int outputWaveformBufferSize, double *t0, double *dt, double *outputWaveform, int *actualWaveformSize)
{
    return read_waveform(filePath, waveformIndex, outputWaveformBufferSize, t0, dt, outputWaveform, actualWaveformSize, 0);
}

int evreTro_ReadWaveformsFromFileComplexF32(const char *filePath, int numberOfWaveforms, int outputBufferSizePerWaveform, double *t0, double *dt, float *outputWaveform, int *actualSizePerWaveform)
{
    return read_waveforms(filePath, numberOfWaveforms, outputBufferSizePerWaveform, t0, dt, (unsigned char *)outputWaveform, actualSizePerWaveform, 1);
}

int evreTro_ReadWaveformsFromFileComplexF64(const char *filePath, int numberOfWaveforms, int outputBufferSizePerWaveform, double *t0, double *dt, double *outputWaveform, int *actualSizePerWaveform)
{
    return read_waveforms(filePath, numberOfWaveforms, outputBufferSizePerWaveform, t0, dt, (unsigned char *)outputWaveform, actualSizePerWaveform, 0);
}

static int read_number(const char *filePath, int waveformIndex, const char *name, double absent, double *value)
{
    TdmsFile file;
    TdmsObject *waveform;
    int status = open_waveform(filePath, waveformIndex, &file, &waveform);
    if (status == 0)
    {
        *value = number_property(waveform, name, absent);
    }
    tdms_close(&file);
    return status;
}

int evreTro_ReadSampleRateFromFile(const char *filePath, int waveformIndex, double *sampleRate)
{
    return read_number(filePath, waveformIndex, "NI_RF_IQRate", NAN, sampleRate);
}

int evreTro_ReadPAPRFromFile(const char *filePath, int waveformIndex, double *papr)
{
    return read_number(filePath, waveformIndex, "NI_RF_PAPR", NAN, papr);
}

int evreTro_ReadPeakPowerAdjustmentFromFile(const char *filePath, int waveformIndex, double *peakPowerAdjustment)
{
    return read_number(filePath, waveformIndex, "NI_RF_PeakPowerAdjustment", NAN, peakPowerAdjustment);
}

int evreTro_ReadRuntimeScalingFromFile(const char *filePath, int waveformIndex, double *runtimeScaling)
{
    return read_number(filePath, waveformIndex, "NI_RF_RuntimeScaling", NAN, runtimeScaling);
}

int evreTro_ReadSignalBandwidthFromFile(const char *filePath, int waveformIndex, double *signalBandwidth)
{
    return read_number(filePath, waveformIndex, "NI_RF_SignalBandwidth", NAN, signalBandwidth);
}

int evreTro_ReadRFBlankingEnabledFromFile(const char *filePath, int waveformIndex, int *rfBlankingEnabled)
{
    double enabled = 0.0;
    int status = read_number(filePath, waveformIndex, "NI_RF_RFBlankingEnabled", 0.0, &enabled);
    *rfBlankingEnabled = enabled != 0.0;
    return status;
}

int evreTro_ReadWaveformSizeFromFile(const char *filePath, int waveformIndex, int *waveformSize)
{
    double t0, dt;
    return read_waveform(filePath, waveformIndex, 0, &t0, &dt, NULL, waveformSize, 0);
}

int evreTro_ReadWaveformFileVersionFromFile(const char *filePath, int arraySize, char *waveformFileVersion)
{
    TdmsFile file;
    int status = tdms_open(filePath, &file);
    if (status == 0)
    {
        status = copy_string(file_version(&file), arraySize, waveformFileVersion);
    }
    tdms_close(&file);
    return status;
}

int evreTro_ReadRFBlankingMarkerSourceFromFile(const char *filePath, int waveformIndex, int markerSourceSize, char *markerSource)
{
    TdmsFile file;
    TdmsObject *waveform;
    int status = open_waveform(filePath, waveformIndex, &file, &waveform);
    if (status == 0)
    {
        status = copy_string(text_property(waveform, "NI_RF_RFBlankingMarkerSource"), markerSourceSize, markerSource);
    }
    tdms_close(&file);
    return status;
}

/* which: 0 burst starts, 1 burst stops, 2 RF blanking marker locations. */
static int read_locations(const char *filePath, int waveformIndex, int which, int size, int *buffer, int *actualCount)
{
    TdmsFile file;
    TdmsObject *waveform;
    IntList lists[3] = { { 0, NULL }, { 0, NULL }, { 0, NULL } };
    int status = open_waveform(filePath, waveformIndex, &file, &waveform);
    if (status == 0)
    {
        status = locations(waveform, &lists[0], &lists[1]);
    }
    if (status == 0 && which == 2)
    {
        status = burst_edges(&lists[0], &lists[1], &lists[2]);
    }
    if (status == 0)
    {
        copy_ints(&lists[which], size, buffer, actualCount);
    }
    free_ints(&lists[0]);
    free_ints(&lists[1]);
    free_ints(&lists[2]);
    tdms_close(&file);
    return status;
}

int evreTro_ReadBurstStartLocationsFromFile(const char *filePath, int waveformIndex, int numberOfLocations, int *burstStartLocations, int *actualNumberOfLocations)
{
    return read_locations(filePath, waveformIndex, 0, numberOfLocations, burstStartLocations, actualNumberOfLocations);
}

int evreTro_ReadBurstStopLocationsFromFile(const char *filePath, int waveformIndex, int numberOfLocations, int *burstStopLocations, int *actualNumberOfLocations)
{
    return read_locations(filePath, waveformIndex, 1, numberOfLocations, burstStopLocations, actualNumberOfLocations);
}

int evreTro_ReadRFBlankingMarkerLocationsFromFile(const char *filePath, int waveformIndex, int numberOfLocations, int *markerLocations, int *actualNumberOfLocations)
{
    return read_locations(filePath, waveformIndex, 2, numberOfLocations, markerLocations, actualNumberOfLocations);
}

/* ---- Device and DataStore stand-in: one table per session handle ---- */

typedef struct Entry
{
    struct Entry *next;
    char *name;
    int downloaded;
    double *samples;        /* interleaved I/Q */
    double sampleRate, peakPowerAdjustment, papr, runtimeScaling, signalBandwidth;
    int size, loOffsetMode, rfBlankingEnabled;
    char *markerSource, *fileVersion;
    IntList burstStart, burstStop, markerLocations;
} Entry;

typedef struct SharedLO
{
    struct SharedLO *next;
    char *channelName;
    int value;
} SharedLO;

typedef struct Session
{
    struct Session *next;
    uint32_t handle;
    Entry *entries;         /* downloaded ones in download order */
    char *script;
    SharedLO *sharedLOs;
} Session;

static Session *sessions;

static char *copy_text(const char *text)
{
    char *copy = malloc(strlen(text) + 1);
    return copy ? strcpy(copy, text) : NULL;
}

static int set_text(char **field, const char *text)
{
    char *copy = copy_text(text);
    if (!copy)
    {
        return out_of_memory();
    }
    free(*field);
    *field = copy;
    return 0;
}

static int set_ints(IntList *list, const int *values, int count)
{
    IntList copy = { 0, NULL };
    int i, status = 0;
    for (i = 0; status == 0 && i < count; i++)
    {
        status = append_int(&copy, values[i]);
    }
    if (status != 0)
    {
        free_ints(&copy);
        return status;
    }
    free_ints(list);
    *list = copy;
    return 0;
}

static Session *find_session(uint32_t handle, int create)
{
    Session *session;
    for (session = sessions; session; session = session->next)
    {
        if (session->handle == handle)
        {
            return session;
        }
    }
    session = create ? calloc(1, sizeof(Session)) : NULL;
    if (session)
    {
        session->handle = handle;
        session->next = sessions;
        sessions = session;
    }
    return session;
}

static Entry **find_entry(Session *session, const char *name, size_t length)
{
    Entry **link;
    for (link = &session->entries; *link; link = &(*link)->next)
    {
        if (strlen((*link)->name) == length && memcmp((*link)->name, name, length) == 0)
        {
            return link;
        }
    }
    return link;
}

static void free_entry(Entry *entry)
{
    free(entry->name);
    free(entry->samples);
    free(entry->markerSource);
    free(entry->fileVersion);
    free_ints(&entry->burstStart);
    free_ints(&entry->burstStop);
    free_ints(&entry->markerLocations);
    free(entry);
}

/* The entry of name in the session; create: made if needed, else a name with no entry fails. */
static int get_entry(uint32_t handle, const char *name, int create, Entry **entry)
{
    Session *session = find_session(handle, create);
    Entry **link = session ? find_entry(session, name, strlen(name)) : NULL;
    *entry = link ? *link : NULL;
    if (*entry)
    {
        return 0;
    }
    if (!create)
    {
        return fail(ARGUMENT_ERROR, "No waveform named '%s' is stored for session %u.", name, handle);
    }
    *entry = session ? calloc(1, sizeof(Entry)) : NULL;
    if (!*entry || !((*entry)->name = copy_text(name)) || !((*entry)->markerSource = copy_text("")) || !((*entry)->fileVersion = copy_text("")))
    {
        if (*entry)
        {
            free_entry(*entry);
        }
        return out_of_memory();
    }
    (*entry)->sampleRate = (*entry)->peakPowerAdjustment = (*entry)->papr = (*entry)->runtimeScaling = (*entry)->signalBandwidth = NAN;
    *link = *entry;
    return 0;
}

/* Keeps the samples (taking them over) and moves the entry to the end, so entries stay in download order. */
static void download_samples(uint32_t handle, Entry *entry, double *samples, int count)
{
    Session *session = find_session(handle, 0);
    Entry **link = find_entry(session, entry->name, strlen(entry->name));
    *link = entry->next;
    entry->next = NULL;
    for (link = &session->entries; *link; link = &(*link)->next)
    {
    }
    *link = entry;
    free(entry->samples);
    entry->samples = samples;
    entry->downloaded = 1;
    entry->size = count;
}

/* Takes the lists over; the RF blanking marker locations are their edges. */
static int set_bursts(Entry *entry, IntList *starts, IntList *stops)
{
    IntList edges = { 0, NULL };
    int status = burst_edges(starts, stops, &edges);
    free_ints(&entry->burstStart);
    free_ints(&entry->burstStop);
    free_ints(&entry->markerLocations);
    entry->burstStart = *starts;
    entry->burstStop = *stops;
    entry->markerLocations = edges;
    return status;
}

static double *new_samples(int count)
{
    return malloc(sizeof(double) * 2 * (size_t)(count > 0 ? count : 1));
}

static int download_from_file(uint32_t handle, const TdmsFile *file, int waveformIndex, const char *name)
{
    TdmsObject *waveform;
    Entry *entry;
    IntList starts = { 0, NULL }, stops = { 0, NULL };
    double *samples;
    int status = find_waveform(file, waveformIndex, &waveform);
    if (status == 0)
    {
        status = get_entry(handle, name, 1, &entry);
    }
    if (status != 0)
    {
        return status;
    }
    samples = new_samples(sample_count(waveform));
    if (!samples)
    {
        return out_of_memory();
    }
    copy_samples(waveform, sample_count(waveform), samples, 0);
    download_samples(handle, entry, samples, sample_count(waveform));
    entry->sampleRate = number_property(waveform, "NI_RF_IQRate", NAN);
    entry->peakPowerAdjustment = number_property(waveform, "NI_RF_PeakPowerAdjustment", NAN);
    entry->papr = number_property(waveform, "NI_RF_PAPR", NAN);
    entry->runtimeScaling = number_property(waveform, "NI_RF_RuntimeScaling", NAN);
    entry->signalBandwidth = number_property(waveform, "NI_RF_SignalBandwidth", NAN);
    entry->rfBlankingEnabled = number_property(waveform, "NI_RF_RFBlankingEnabled", 0.0) != 0.0;
    status = set_text(&entry->markerSource, text_property(waveform, "NI_RF_RFBlankingMarkerSource"));
    if (status == 0)
    {
        status = set_text(&entry->fileVersion, file_version(file));
    }
    if (status == 0)
    {
        status = locations(waveform, &starts, &stops);
    }
    if (status == 0)
    {
        return set_bursts(entry, &starts, &stops);
    }
    free_ints(&starts);
    free_ints(&stops);
    return status;
}

int evreTro_ReadAndDownloadWaveformFromFile(uint32_t rfsgSession, const char *filePath, const char *rfsgWaveformName)
{
    TdmsFile file;
    int status = tdms_open(filePath, &file);
    if (status == 0)
    {
        status = download_from_file(rfsgSession, &file, 0, rfsgWaveformName);
    }
    tdms_close(&file);
    return status;
}

int evreTro_ReadAndDownloadWaveformsFromFile(const uint32_t *rfsgSessions, int numberOfSessions, const char *filePath, const char *rfsgWaveformName)
{
    TdmsFile file;
    TdmsObject *waveform;
    int i, status = tdms_open(filePath, &file);
    if (status == 0 && numberOfSessions > 0)
    {
        status = find_waveform(&file, numberOfSessions - 1, &waveform);   /* one waveform per session, or none is downloaded */
    }
    for (i = 0; status == 0 && i < numberOfSessions; i++)
    {
        status = download_from_file(rfsgSessions[i], &file, i, rfsgWaveformName);
    }
    tdms_close(&file);
    return status;
}

/* Takes the samples over: size, sample rate 1/dx, PAPR, and the bursts: runs of non-zero samples or one whole. */
static int download_user_waveform(uint32_t handle, const char *name, double dx, double *samples, int count, int burstPresent)
{
    Entry *entry;
    IntList starts = { 0, NULL }, stops = { 0, NULL };
    double peak = 0.0, sum = 0.0;
    int i, status = get_entry(handle, name, 1, &entry);
    if (status != 0)
    {
        free(samples);
        return status;
    }
    download_samples(handle, entry, samples, count);
    entry->sampleRate = 1.0 / dx;
    for (i = 0; i < count; i++)
    {
        double power = samples[2 * i] * samples[2 * i] + samples[2 * i + 1] * samples[2 * i + 1];
        peak = power > peak ? power : peak;
        sum += power;
    }
    entry->papr = 10.0 * log10(peak / (sum / count));
    entry->rfBlankingEnabled = burstPresent != 0;
    if (!burstPresent)
    {
        status = append_int(&starts, 0);
        if (status == 0)
        {
            status = append_int(&stops, count - 1);
        }
    }
    for (i = 0; burstPresent && status == 0 && i < count; i++)
    {
        int nonZero = samples[2 * i] != 0.0 || samples[2 * i + 1] != 0.0;
        int previous = i > 0 && (samples[2 * i - 2] != 0.0 || samples[2 * i - 1] != 0.0);
        int next = i + 1 < count && (samples[2 * i + 2] != 0.0 || samples[2 * i + 3] != 0.0);
        if (nonZero && !previous)
        {
            status = append_int(&starts, i);
        }
        if (status == 0 && nonZero && !next)
        {
            status = append_int(&stops, i);
        }
    }
    if (status == 0)
    {
        return set_bursts(entry, &starts, &stops);
    }
    free_ints(&starts);
    free_ints(&stops);
    return status;
}

int evreTro_DownloadUserWaveformComplexF64(uint32_t rfsgSession, const char *waveformName, double x0, double dx, const double *y, int arraySize, int burstPresent)
{
    double *samples = new_samples(arraySize);
    (void)x0;
    if (!samples)
    {
        return out_of_memory();
    }
    memcpy(samples, y, sizeof(double) * 2 * (size_t)arraySize);
    return download_user_waveform(rfsgSession, waveformName, dx, samples, arraySize, burstPresent);
}

int evreTro_DownloadUserWaveformComplexF32(uint32_t rfsgSession, const char *waveformName, double x0, double dx, const float *y, int arraySize, int burstPresent)
{
    double *samples = new_samples(arraySize);
    int i;
    (void)x0;
    if (!samples)
    {
        return out_of_memory();
    }
    for (i = 0; i < 2 * arraySize; i++)
    {
        samples[i] = y[i];
    }
    return download_user_waveform(rfsgSession, waveformName, dx, samples, arraySize, burstPresent);
}

/* Names joined by ',' in download order; 0 when the session holds no downloaded waveform. */
int evreTro_RetrieveDownloadedWaveformNames(uint32_t rfsgSession, int arraySize, char *waveformNames)
{
    Session *session = find_session(rfsgSession, 0);
    Entry *entry;
    char *names = NULL;
    size_t length = 0;
    int status;
    for (entry = session ? session->entries : NULL; entry; entry = entry->next)
    {
        char *joined;
        if (!entry->downloaded)
        {
            continue;
        }
        joined = realloc(names, length + strlen(entry->name) + 2);
        if (!joined)
        {
            free(names);
            return out_of_memory();
        }
        names = joined;
        length += (size_t)sprintf(names + length, "%s%s", length > 0 ? "," : "", entry->name);
    }
    status = names ? copy_string(names, arraySize, waveformNames) : 0;
    free(names);
    return status;
}

int evreTro_ClearWaveform(uint32_t rfsgSession, const char *waveformName)
{
    Session *session = find_session(rfsgSession, 0);
    Entry **link = session ? find_entry(session, waveformName, strlen(waveformName)) : NULL;
    Entry *entry = link ? *link : NULL;
    if (!entry)
    {
        return fail(ARGUMENT_ERROR, "No waveform named '%s' is stored for session %u.", waveformName, rfsgSession);
    }
    *link = entry->next;
    free_entry(entry);
    return 0;
}

int evreTro_ClearAllWaveforms(uint32_t rfsgSession)
{
    Session *session = find_session(rfsgSession, 0);
    while (session && session->entries)
    {
        Entry *entry = session->entries;
        session->entries = entry->next;
        free_entry(entry);
    }
    return 0;
}

/* Every "generate NAME" of the script (keyword in any case) must name a waveform downloaded to the session. */
static int check_script(uint32_t handle, const char *script)
{
    Session *session = find_session(handle, 0);
    const char *word = script;
    int generate = 0;
    while (*word)
    {
        size_t length = strcspn(word, " \t\r\n");
        if (length == 0)
        {
            word++;
            continue;
        }
        if (generate)
        {
            Entry *entry = session ? *find_entry(session, word, length) : NULL;
            if (!entry || !entry->downloaded)
            {
                return fail(ARGUMENT_ERROR, "The script generates '%.*s', which is not downloaded to session %u.", (int)length, word, handle);
            }
        }
        generate = length == 8 && strncasecmp(word, "generate", 8) == 0;
        word += length;
    }
    return 0;
}

static int keep_script(uint32_t handle, const char *script)
{
    Session *session = find_session(handle, 1);
    return session ? set_text(&session->script, script) : out_of_memory();
}

int evreTro_SetScriptToGenerateSingleRFSG(uint32_t rfsgSession, const char *scriptText)
{
    int status = check_script(rfsgSession, scriptText);
    return status != 0 ? status : keep_script(rfsgSession, scriptText);
}

int evreTro_SetScriptToGenerateMultipleRFSG(const uint32_t *rfsgSessions, int numberOfSessions, const char *scriptText)
{
    int i, status = 0;
    for (i = 0; status == 0 && i < numberOfSessions; i++)
    {
        status = check_script(rfsgSessions[i], scriptText);
    }
    for (i = 0; status == 0 && i < numberOfSessions; i++)
    {
        status = keep_script(rfsgSessions[i], scriptText);
    }
    return status;
}

/* ---- DataStore attributes ---- */

#define STORE_AND_RETRIEVE(Attribute, type, field) \
    int evreTro_StoreWaveform##Attribute(uint32_t rfsgSession, const char *waveformName, type value) \
    { \
        Entry *entry; \
        int status = get_entry(rfsgSession, waveformName, 1, &entry); \
        if (status == 0) \
        { \
            entry->field = value; \
        } \
        return status; \
    } \
    int evreTro_RetrieveWaveform##Attribute(uint32_t rfsgSession, const char *waveformName, type *value) \
    { \
        Entry *entry; \
        int status = get_entry(rfsgSession, waveformName, 0, &entry); \
        if (status == 0) \
        { \
            *value = entry->field; \
        } \
        return status; \
    }

STORE_AND_RETRIEVE(SampleRate, double, sampleRate)
STORE_AND_RETRIEVE(PeakPowerAdjustment, double, peakPowerAdjustment)
STORE_AND_RETRIEVE(PAPR, double, papr)
STORE_AND_RETRIEVE(RuntimeScaling, double, runtimeScaling)
STORE_AND_RETRIEVE(SignalBandwidth, double, signalBandwidth)
STORE_AND_RETRIEVE(Size, int, size)
STORE_AND_RETRIEVE(LOOffsetMode, int, loOffsetMode)
STORE_AND_RETRIEVE(RFBlankingEnabled, int, rfBlankingEnabled)

#define STORE_AND_RETRIEVE_LOCATIONS(Attribute, field) \
    int evreTro_StoreWaveform##Attribute(uint32_t rfsgSession, const char *waveformName, const int *locations, int numberOfLocations) \
    { \
        Entry *entry; \
        int status = get_entry(rfsgSession, waveformName, 1, &entry); \
        return status != 0 ? status : set_ints(&entry->field, locations, numberOfLocations); \
    } \
    int evreTro_RetrieveWaveform##Attribute(uint32_t rfsgSession, const char *waveformName, int size, int *locations, int *actualNumberOfLocations) \
    { \
        Entry *entry; \
        int status = get_entry(rfsgSession, waveformName, 0, &entry); \
        if (status == 0) \
        { \
            copy_ints(&entry->field, size, locations, actualNumberOfLocations); \
        } \
        return status; \
    }

STORE_AND_RETRIEVE_LOCATIONS(RFBlankingMarkerLocations, markerLocations)
STORE_AND_RETRIEVE_LOCATIONS(BurstStartLocations, burstStart)
STORE_AND_RETRIEVE_LOCATIONS(BurstStopLocations, burstStop)

int evreTro_StoreWaveformRFBlankingMarkerSource(uint32_t rfsgSession, const char *waveformName, const char *markerSource)
{
    Entry *entry;
    int status = get_entry(rfsgSession, waveformName, 1, &entry);
    return status != 0 ? status : set_text(&entry->markerSource, markerSource);
}

int evreTro_RetrieveWaveformRFBlankingMarkerSource(uint32_t rfsgSession, const char *waveformName, int markerSourceSize, char *markerSource)
{
    Entry *entry;
    int status = get_entry(rfsgSession, waveformName, 0, &entry);
    return status != 0 ? status : copy_string(entry->markerSource, markerSourceSize, markerSource);
}

int evreTro_RetrieveWaveformFileVersion(uint32_t rfsgSession, const char *waveformName, int arraySize, char *waveformFileVersion)
{
    Entry *entry;
    int status = get_entry(rfsgSession, waveformName, 0, &entry);
    return status != 0 ? status : copy_string(entry->fileVersion, arraySize, waveformFileVersion);
}

/* One setting per session and channel name; a NULL channel name is "", and one never stored is 0 (Disabled). */
static SharedLO *find_shared_lo(Session *session, const char *channelName)
{
    SharedLO *sharedLO;
    for (sharedLO = session ? session->sharedLOs : NULL; sharedLO; sharedLO = sharedLO->next)
    {
        if (strcmp(sharedLO->channelName, channelName ? channelName : "") == 0)
        {
            return sharedLO;
        }
    }
    return NULL;
}

int evreTro_StoreAutomaticSGSASharedLO(uint32_t rfsgSession, const char *channelName, int automaticSGSASharedLO)
{
    Session *session = find_session(rfsgSession, 1);
    SharedLO *sharedLO = find_shared_lo(session, channelName);
    if (!sharedLO && session && (sharedLO = calloc(1, sizeof(SharedLO))) != NULL)
    {
        sharedLO->next = session->sharedLOs;
        session->sharedLOs = sharedLO;
        if (set_text(&sharedLO->channelName, channelName ? channelName : "") != 0)
        {
            session->sharedLOs = sharedLO->next;
            free(sharedLO);
            return MEMORY_ERROR;
        }
    }
    if (!sharedLO)
    {
        return out_of_memory();
    }
    sharedLO->value = automaticSGSASharedLO;
    return 0;
}

int evreTro_RetrieveAutomaticSGSASharedLO(uint32_t rfsgSession, const char *channelName, int *automaticSGSASharedLO)
{
    SharedLO *sharedLO = find_shared_lo(find_session(rfsgSession, 0), channelName);
    *automaticSGSASharedLO = sharedLO ? sharedLO->value : 0;
    return 0;
}
